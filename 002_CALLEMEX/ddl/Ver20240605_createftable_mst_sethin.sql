-- セット品マスタを作成する
create table if not exists mst_sethin (
    hinmokucd character varying(20) not null,
    sethinno numeric not null,
    sethinmokucd character varying(20) not null,
    suryo numeric not null,
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (hinmokucd, sethinno)
);
