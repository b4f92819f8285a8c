-- 受注明細履歴 (insert_r_juchu が伝票履歴と同じ履歴Noで明細を写す。列の並びは dat_m_juchu と同じにする)
create table if not exists dat_rm_juchu (
    rirekino numeric not null,
    sakujofg character varying(1) not null default '0',
    like dat_m_juchu including defaults,
    primary key (juchuno, rirekino, meisaicd)
);
