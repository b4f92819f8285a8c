-- 初期値マスタを作成する
create table if not exists mst_shokichi (
    kinocd character varying(10) not null,
    ctrlid character varying(50) not null,
    shokichi character varying(50) not null,
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (kinocd, ctrlid)
);
insert into mst_menu (kengengrp, menucd, oyamenucd, menumei, hyojikb, kinocd, hyojijun, gaiyo, haishifg, sakuseiuserid, koshinuserid)
select '1', '1154', '0013', '初期値マスタ', '2', 'X000000027', 27, '初期値マスタ', '0', 'admin', 'admin'
where not exists (select 1 from mst_menu where kengengrp = '1' and menucd = '1154');
