/*
 * Pairs a Field string with a Name string, both set by the constructor.
 */
namespace xFin
{
    public class DateField
    {
        public string Field { get; set; }
        public string Name { get; set; }

        public DateField(string field,string name)
        {
            Field = field;
            Name = name;
        }
    }
}
