-- 棚卸: 棚卸伝票 (倉庫・棚卸日ごと) と明細 (帳簿数と実在庫数)、棚卸状態の区分、棚卸表を返す関数
set client_min_messages = warning;
create sequence if not exists seq_tanaoroshino;
create table if not exists dat_d_tanaoroshi (
    tanaoroshino numeric primary key,
    tanaoroshibi date not null,
    sokocd character varying(20) not null,
    tanaoroshijotai character varying(2) not null default '1',
    biko character varying(200),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);
create table if not exists dat_m_tanaoroshi (
    tanaoroshino numeric not null,
    gyono numeric not null,
    hinmokucd character varying(20) not null,
    locationcd character varying(20) not null default ' ',
    lotno character varying(50) not null default ' ',
    tanicd character varying(20),
    chobosuryo numeric not null default 0,
    jitsuzaikosuryo numeric,
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (tanaoroshino, gyono)
);
insert into mst_kbn (kbtype, kbcd, kbmei, hyojijun, hyojimei, sakuseiuserid, koshinuserid)
select v.kbtype, v.kbcd, v.kbmei, v.hyojijun, v.kbmei, 'admin', 'admin'
from (values ('TANAOROSHIJOTAI', '1', '棚卸中', 1), ('TANAOROSHIJOTAI', '2', '確定', 2)) v(kbtype, kbcd, kbmei, hyojijun)
where not exists (select 1 from mst_kbn k where k.kbtype = v.kbtype and k.kbcd = v.kbcd);

-- 棚卸表: 棚卸日時点の倉庫の帳簿在庫 (ロケーション・ロット別) を品目の情報と並べる
create or replace function tanaoroshihyo(p_tanaoroshibi date, p_sokocd character varying)
returns table (sokocd character varying, sokomei character varying, locationcd character varying, hinmokucd character varying,
               hinmokumei character varying, kikaku character varying, kataban character varying, lotno character varying,
               tanicd character varying, chobosuryo numeric) as $$
    select z.sokocd, s.sokomei, z.locationcd, z.hinmokucd, h.hinmokumei, h.kikaku, h.kataban, z.lotno, h.tanicdzaiko, z.zaikosuryo
    from getzaikolocation(p_tanaoroshibi, null, p_sokocd) z
    left join mst_soko s on s.sokocd = z.sokocd
    left join mst_hinmoku h on h.hinmokucd = z.hinmokucd
    where coalesce(h.zaikokanrifg, '1') <> '0'
    order by z.sokocd, z.locationcd, z.hinmokucd, z.lotno
$$ language sql stable;
