-- 会計の締め: 会計月次締 (締区分 1) と決算 (締区分 2) が、締めた月 (決算は期首月) の勘定科目ごとの借方・貸方・残高を記録する。
-- 勘定科目cd ' ' の行はその月 (期) を締めた印で、科目の行が無くても必ず入る
set client_min_messages = warning;
create table if not exists dat_m_kessan (
    shimekb character varying(1) not null,
    shimenengetsu date not null,
    kamokucd character varying(20) not null,
    karikatagaku numeric not null default 0,
    kashikatagaku numeric not null default 0,
    zandaka numeric not null default 0,
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (shimekb, shimenengetsu, kamokucd)
);
