-- 口座マスタに振込依頼人を追加する
alter table mst_koza add column if not exists irainincd character varying(30);
alter table mst_koza add column if not exists iraininmei character varying(100);
