-- ユーザーマスタにメールアドレスを追加する
alter table mst_user add column if not exists mailaddress character varying(100);
