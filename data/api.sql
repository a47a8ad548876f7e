-- Tables that only the API stand-in (stubs/ApiStub.exe) keeps, in the registry database evdadorLite.db.

-- frequently used functions of Main's menu screen, per user and account set, in FIndex order
create table if not exists sys_menuoften(
  ID integer primary key autoincrement,
  TID integer not null default 1,
  UserID integer not null,
  FIndex integer not null default 0,
  Menu text not null
);

-- computers the server has seen (the Machine header of each request); FStatus 100 enabled, negative disabled
create table if not exists sys_computer(
  ID integer primary key autoincrement,
  Name text not null unique,
  Description text default '',
  IP text,
  LastUser text,
  FStatus integer not null default 100,
  CreateAt text,
  LastAt text
);

-- account-set users: status of a sys_actmgr_user in an account set (sys_tenant.AID); no row = enabled
create table if not exists sys_tenantuser(
  ID integer primary key autoincrement,
  AID integer not null,
  UserID integer not null,
  FStatus integer not null default 100,
  UpdateAt text,
  unique(AID, UserID)
);

-- online tokens: the Token header of each request, with its user, machine and last time
create table if not exists sys_online(
  Token text primary key,
  UserName text,
  Machine text,
  IP text,
  LoginAt text,
  LastAt text
);
