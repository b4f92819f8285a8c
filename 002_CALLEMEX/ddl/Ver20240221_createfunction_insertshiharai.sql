-- 支払締処理: 締日 p_shimebi を締日とする仕入先 (p_shiiresakicd が空白でなければその仕入先だけ) ごとに、
-- 締日までの支払の済んでいない仕入と支払に入っていない出金から支払を作り、含めた仕入伝票に支払締日・支払Noを入れる
-- (前回支払額 - 出金額 = 繰越額、繰越額 + 仕入額 + 消費税額 = 今回支払額)。作った支払の件数を返す
set client_min_messages = warning;
create or replace function insertshiharai(p_shimebi date, p_shiiresakicd character varying, p_userid character varying) returns numeric as $$
declare
    t record;
    v_shiharaino numeric;
    v_zenkai numeric;
    v_shukkin numeric;
    v_shiire numeric;
    v_zei numeric;
    v_yotei date;
    v_count numeric := 0;
    v_last boolean := (p_shimebi + 1) = date_trunc('month', p_shimebi + 1)::date;
begin
    for t in select * from mst_shiiresaki
              where haishifg = '0'
                and (coalesce(trim(p_shiiresakicd), '') = '' or shiiresakicd = p_shiiresakicd)
                and (shiiresakishimebi = extract(day from p_shimebi) or (v_last and shiiresakishimebi > extract(day from p_shimebi)))
              order by shiiresakicd
    loop
        if exists (select 1 from dat_d_shiharai where shiiresakicd = t.shiiresakicd and shiharaishimebi >= p_shimebi) then
            continue;
        end if;
        select coalesce((select konkaishiharaigaku from dat_d_shiharai where shiiresakicd = t.shiiresakicd
                          order by shiharaishimebi desc, shiharaino desc limit 1), 0) into v_zenkai;
        select coalesce(sum(m.kingaku), 0), coalesce(sum(m.shohizeigaku), 0) into v_shiire, v_zei
          from dat_d_shiire d join dat_m_shiire m on m.shiireno = d.shiireno
         where d.shiiresakicd = t.shiiresakicd and d.shiirebi <= p_shimebi and d.shiharaino is null;
        select coalesce(sum(m.shukkinkingaku), 0) into v_shukkin
          from dat_d_shukkin d join dat_m_shukkin m on m.shukkinno = d.shukkinno
         where d.shiiresakicd = t.shiiresakicd and d.shukkinbi <= p_shimebi
           and not exists (select 1 from dat_m_shiharai s where s.denpyokb = 'K' and s.denpyono = d.shukkinno);
        if v_zenkai = 0 and v_shiire = 0 and v_zei = 0 and v_shukkin = 0
           and not exists (select 1 from dat_d_shiire d where d.shiiresakicd = t.shiiresakicd and d.shiirebi <= p_shimebi and d.shiharaino is null) then
            continue;
        end if;
        -- 支払予定日: 締日の月から出金予定月数後の出金予定日 (月末を超えれば月末)。日の指定が無ければ締日の出金予定日数後
        if t.shukkinyoteibi > 0 then
            v_yotei := (date_trunc('month', p_shimebi) + make_interval(months => t.shukkinyoteitsuki::int))::date;
            v_yotei := least(v_yotei + (t.shukkinyoteibi::int - 1), (date_trunc('month', v_yotei) + interval '1 month - 1 day')::date);
        else
            v_yotei := p_shimebi + t.shukkinyoteinissu::int;
        end if;
        v_shiharaino := nextval('seq_shiharaino');
        insert into dat_d_shiharai (shiharaino, shiharaishimebi, shiiresakicd, shiiresakimei, zenkaishiharaigaku, shukkingaku, kurikoshigaku,
                                    shiiregaku, shohizeigaku, konkaishiharaigaku, shiharaiyoteibi, sakuseiuserid, koshinuserid)
        values (v_shiharaino, p_shimebi, t.shiiresakicd, t.shiiresakimei, v_zenkai, v_shukkin, v_zenkai - v_shukkin,
                v_shiire, v_zei, v_zenkai - v_shukkin + v_shiire + v_zei, v_yotei, p_userid, p_userid);
        insert into dat_m_shiharai (shiharaino, gyono, denpyokb, denpyono, denpyobi, kingaku, shohizeigaku, sakuseiuserid, koshinuserid)
        select v_shiharaino, row_number() over (order by x.denpyobi, x.denpyokb desc, x.denpyono), x.denpyokb, x.denpyono, x.denpyobi, x.kingaku, x.shohizeigaku, p_userid, p_userid
          from (select 'S' as denpyokb, d.shiireno as denpyono, d.shiirebi as denpyobi,
                       coalesce(sum(m.kingaku), 0) as kingaku, coalesce(sum(m.shohizeigaku), 0) as shohizeigaku
                  from dat_d_shiire d left join dat_m_shiire m on m.shiireno = d.shiireno
                 where d.shiiresakicd = t.shiiresakicd and d.shiirebi <= p_shimebi and d.shiharaino is null
                 group by d.shiireno, d.shiirebi
                union all
                select 'K', d.shukkinno, d.shukkinbi, coalesce(sum(m.shukkinkingaku), 0), 0
                  from dat_d_shukkin d left join dat_m_shukkin m on m.shukkinno = d.shukkinno
                 where d.shiiresakicd = t.shiiresakicd and d.shukkinbi <= p_shimebi
                   and not exists (select 1 from dat_m_shiharai s where s.denpyokb = 'K' and s.denpyono = d.shukkinno)
                 group by d.shukkinno, d.shukkinbi) x;
        update dat_d_shiire set shiharaishimebi = p_shimebi, shiharaino = v_shiharaino, koshinuserid = p_userid, koshinnichiji = now()
         where shiiresakicd = t.shiiresakicd and shiirebi <= p_shimebi and shiharaino is null;
        v_count := v_count + 1;
    end loop;
    return v_count;
end;
$$ language plpgsql;
