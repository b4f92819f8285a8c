-- 請求締処理: 締日 p_shimebi を締日とする得意先 (p_tokuisakicd が空白でなければその得意先だけ) ごとに、
-- 締日までの未請求の売上と請求に入っていない入金から請求を作る (前回請求額 - 入金額 = 繰越額、繰越額 + 売上額 + 消費税額 = 今回請求額)。
-- 締日以後の締請求がすでにある得意先、前回請求も売上も入金も無い得意先は作らない。作った請求の件数を返す
create or replace function insertseikyu(p_shimebi date, p_tokuisakicd character varying, p_userid character varying) returns numeric as $$
declare
    t record;
    v_seikyuno numeric;
    v_zenkai numeric;
    v_nyukin numeric;
    v_uriage numeric;
    v_zei numeric;
    v_yotei date;
    v_count numeric := 0;
    v_last boolean := (p_shimebi + 1) = date_trunc('month', p_shimebi + 1)::date;
begin
    for t in select * from mst_tokuisaki
              where haishifg = '0'
                and (coalesce(trim(p_tokuisakicd), '') = '' or tokuisakicd = p_tokuisakicd)
                and (tokuisakishimebi = extract(day from p_shimebi) or (v_last and tokuisakishimebi > extract(day from p_shimebi)))
              order by tokuisakicd
    loop
        if exists (select 1 from dat_d_seikyu where seikyukb = '1' and tokuisakicd = t.tokuisakicd and seikyushimebi >= p_shimebi) then
            continue;
        end if;
        select coalesce((select konkaiseikyugaku from dat_d_seikyu where seikyukb = '1' and tokuisakicd = t.tokuisakicd
                          order by seikyushimebi desc, seikyuno desc limit 1), 0) into v_zenkai;
        select coalesce(sum(m.kingaku), 0), coalesce(sum(m.shohizeigaku), 0) into v_uriage, v_zei
          from dat_d_uriage d join dat_m_uriage m on m.uriageno = d.uriageno
         where d.tokuisakicd = t.tokuisakicd and d.uriagebi <= p_shimebi
           and not exists (select 1 from dat_m_seikyu s where s.denpyokb = 'U' and s.denpyono = d.uriageno);
        select coalesce(sum(m.nyukinkingaku), 0) into v_nyukin
          from dat_d_nyukin d join dat_m_nyukin m on m.nyukinno = d.nyukinno
         where d.tokuisakicd = t.tokuisakicd and d.nyukinbi <= p_shimebi
           and not exists (select 1 from dat_m_seikyu s where s.denpyokb = 'N' and s.denpyono = d.nyukinno);
        if v_zenkai = 0 and v_uriage = 0 and v_zei = 0 and v_nyukin = 0
           and not exists (select 1 from dat_d_uriage d where d.tokuisakicd = t.tokuisakicd and d.uriagebi <= p_shimebi
                             and not exists (select 1 from dat_m_seikyu s where s.denpyokb = 'U' and s.denpyono = d.uriageno)) then
            continue;
        end if;
        -- 入金予定日: 締日の月から入金予定月数後の入金予定日 (月末を超えれば月末)。日の指定が無ければ締日の入金予定日数後
        if t.nyukinyoteibi > 0 then
            v_yotei := (date_trunc('month', p_shimebi) + make_interval(months => t.nyukinyoteitsuki::int))::date;
            v_yotei := least(v_yotei + (t.nyukinyoteibi::int - 1), (date_trunc('month', v_yotei) + interval '1 month - 1 day')::date);
        else
            v_yotei := p_shimebi + t.nyukinyoteinissu::int;
        end if;
        v_seikyuno := nextval('seq_seikyuno');
        insert into dat_d_seikyu (seikyuno, seikyukb, seikyushimebi, tokuisakicd, tokuisakimei, zenkaiseikyugaku, nyukingaku, kurikoshigaku,
                                  uriagegaku, shohizeigaku, konkaiseikyugaku, nyukinyoteibi, sakuseiuserid, koshinuserid)
        values (v_seikyuno, '1', p_shimebi, t.tokuisakicd, t.tokuisakimei, v_zenkai, v_nyukin, v_zenkai - v_nyukin,
                v_uriage, v_zei, v_zenkai - v_nyukin + v_uriage + v_zei, v_yotei, p_userid, p_userid);
        insert into dat_m_seikyu (seikyuno, gyono, denpyokb, denpyono, denpyobi, kingaku, shohizeigaku, sakuseiuserid, koshinuserid)
        select v_seikyuno, row_number() over (order by x.denpyobi, x.denpyokb desc, x.denpyono), x.denpyokb, x.denpyono, x.denpyobi, x.kingaku, x.shohizeigaku, p_userid, p_userid
          from (select 'U' as denpyokb, d.uriageno as denpyono, d.uriagebi as denpyobi,
                       coalesce(sum(m.kingaku), 0) as kingaku, coalesce(sum(m.shohizeigaku), 0) as shohizeigaku
                  from dat_d_uriage d left join dat_m_uriage m on m.uriageno = d.uriageno
                 where d.tokuisakicd = t.tokuisakicd and d.uriagebi <= p_shimebi
                   and not exists (select 1 from dat_m_seikyu s where s.denpyokb = 'U' and s.denpyono = d.uriageno)
                 group by d.uriageno, d.uriagebi
                union all
                select 'N', d.nyukinno, d.nyukinbi, coalesce(sum(m.nyukinkingaku), 0), 0
                  from dat_d_nyukin d left join dat_m_nyukin m on m.nyukinno = d.nyukinno
                 where d.tokuisakicd = t.tokuisakicd and d.nyukinbi <= p_shimebi
                   and not exists (select 1 from dat_m_seikyu s where s.denpyokb = 'N' and s.denpyono = d.nyukinno)
                 group by d.nyukinno, d.nyukinbi) x;
        perform insert_r_seikyu(v_seikyuno, p_userid);
        v_count := v_count + 1;
    end loop;
    return v_count;
end;
$$ language plpgsql;
