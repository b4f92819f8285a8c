-- 受注明細を出荷確定する: 指定の明細のうち出荷前 (出荷状態 1:引当前 2:引当済) の通常行を 3:出荷済 にし、
-- 在庫管理する品目は明細の出庫倉庫 (空なら品目の出庫倉庫) から insertukeharai で出庫する (受注1件で受払伝票1枚)。
-- 出荷した行があれば受注の履歴 insert_r_juchu を作る。受払No (出庫が無ければ 0) を返し、出荷した行が無ければ null を返す
set client_min_messages = warning;
create or replace function insertshukka(p_juchuno numeric, p_meisaicds text[], p_shukkabi date, p_userid character varying) returns numeric as $$
declare
    v_ukeharaino numeric := 0;
    v_count integer := 0;
    r record;
begin
    for r in select m.meisaicd, m.hinmokucd, m.lotno, m.suryo, m.tanicd, h.zaikokanrifg,
                    coalesce(nullif(trim(m.shukkosokocd), ''), h.shukkosokocd) as shukkosokocd,
                    coalesce(m.genkatanka, h.hyojungenkatanka) as zaikotanka
             from dat_m_juchu m
             join mst_hinmoku h on h.hinmokucd = m.hinmokucd
             where m.juchuno = p_juchuno and m.meisaicd = any(p_meisaicds) and m.meisaikb = '1' and m.shukkajotai in ('1', '2')
             order by m.gyono
    loop
        if r.zaikokanrifg = '1' then
            v_ukeharaino := insertukeharai(v_ukeharaino, p_shukkabi, 0, 0, r.hinmokucd, r.lotno, r.suryo, r.tanicd,
                                           r.shukkosokocd, ' ', r.zaikotanka, '出荷 受注No ' || p_juchuno, p_userid);
        end if;
        update dat_m_juchu set shukkajotai = '3', koshinuserid = p_userid, koshinnichiji = now()
        where juchuno = p_juchuno and meisaicd = r.meisaicd;
        v_count := v_count + 1;
    end loop;
    if v_count = 0 then
        return null;
    end if;
    update dat_d_juchu set koshinuserid = p_userid, koshinnichiji = now() where juchuno = p_juchuno;
    perform insert_r_juchu(p_juchuno, p_userid);
    return v_ukeharaino;
end;
$$ language plpgsql;
