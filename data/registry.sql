-- registry database (placeholder)
create table if not exists sys_license(ID integer primary key);
