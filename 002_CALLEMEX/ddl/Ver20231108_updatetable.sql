-- 受注明細にロットNoを追加する
alter table dat_m_juchu add column if not exists lotno character varying(20);
