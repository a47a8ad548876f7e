-- account-set template (placeholder)
create table if not exists sys_param(ID integer primary key);
