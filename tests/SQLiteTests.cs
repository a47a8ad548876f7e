/*
 * Checks yPub.SQLite's insert and transaction helpers. NewDb creates a new database file in the
 * temp folder for each test, holding one table with an autoincrement ID.
 */
using System.Data.SQLite;
using System.IO;
using Xunit;

namespace Tests
{
    public class SQLiteTests
    {
        private static yPub.SQLite NewDb()
        {
            string file = Path.Combine(Path.GetTempPath(), "t" + System.Guid.NewGuid().ToString("N") + ".db");
            var db = new yPub.SQLite("Data Source=" + file);
            db.Update("create table t(ID integer primary key autoincrement, Name text)");
            return db;
        }

        [Fact]
        public void InsertReturnsNewRowId()
        {
            var db = NewDb();
            // Insert returns the new row's ID, which is 1 and then 2 on the empty table.
            Assert.Equal(1, db.Insert("insert into t(Name) values(@n)", new[] { new SQLiteParameter("@n", "a") }));
            Assert.Equal(2, db.Insert("insert into t(Name) values(@n)", new[] { new SQLiteParameter("@n", "b") }));
        }

        [Fact]
        public void TransactionSeesOwnRowsAndRollbackDropsThem()
        {
            var db = NewDb();
            using (var con = db.NewConnection())
            {
                var tr = con.BeginTransaction();
                // Commands given the transaction see its uncommitted row. After Rollback, a plain
                // query counts 0 rows.
                int id = db.InsertT("insert into t(Name) values('x')", null, tr);
                Assert.Equal("x", db.GetStrT("select Name from t where ID=" + id, tr));
                Assert.Equal(1, db.GetIntT("select count(*) from t", tr));
                tr.Rollback();
            }
            Assert.Equal(0, db.GetInt("select count(*) from t"));
        }
    }
}
