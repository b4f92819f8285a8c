-- 入金伝票の登録・更新のたびに伝票と明細の履歴を作成するトリガー (明細を先に書き、伝票を最後に書くので伝票の行トリガーで両方を写す)
set client_min_messages = warning;
create or replace function insert_r_nyukin() returns trigger as $$
declare
    v_rirekino numeric;
begin
    select coalesce(max(rirekino), 0) + 1 into v_rirekino from dat_rd_nyukin where nyukinno = new.nyukinno;
    insert into dat_rd_nyukin select v_rirekino, '0', d.* from dat_d_nyukin d where d.nyukinno = new.nyukinno;
    insert into dat_rm_nyukin select v_rirekino, '0', m.* from dat_m_nyukin m where m.nyukinno = new.nyukinno;
    return new;
end;
$$ language plpgsql;
create or replace trigger trg_insert_r_nyukin after insert or update on dat_d_nyukin for each row execute function insert_r_nyukin();
