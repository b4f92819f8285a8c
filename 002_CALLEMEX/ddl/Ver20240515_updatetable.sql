-- 受注伝票・明細に社内備考を追加する (この更新はnoticeもエラーとするため出さない)
set client_min_messages = warning;
alter table dat_d_juchu add column if not exists shanaibiko character varying(200);
alter table dat_rd_juchu add column if not exists shanaibiko character varying(200);
alter table dat_m_juchu add column if not exists shanaibiko character varying(200);
