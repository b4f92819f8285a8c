-- 受注伝票に客先注文Noを追加する
alter table dat_d_juchu add column if not exists kyakusakichumonno character varying(50);
alter table dat_rd_juchu add column if not exists kyakusakichumonno character varying(50);
