-- 伝票仕訳マスタに入出金区分を追加し、主キーに含める
alter table mst_denpyoshiwake add column if not exists nyushukkinkb character varying(10) not null default ' ';
alter table mst_denpyoshiwake drop constraint if exists mst_denpyoshiwake_pkey;
alter table mst_denpyoshiwake add constraint mst_denpyoshiwake_pkey primary key (denpyoshuruicd, torihikisakibunruicd, hinmokubunruicd, kazeikb, kozacd, kessaikb, nyushukkinkb);
