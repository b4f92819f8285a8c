-- CALLEMEX base schema: the tables and seed rows that the Ver*.sql files build on.
-- tools/make_init_backup.sh loads this file, then every ddl/Ver*.sql in initCALLEMEX's order, and dumps init.backup.

-- システムマスタ
create table mst_system (
    paramkb character varying(30) primary key,
    strparam1 character varying(200),
    strparam2 character varying(200),
    numparam1 numeric,
    numparam2 numeric,
    dateparam1 date,
    dateparam2 date,
    naiyo character varying(200),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);
insert into mst_system (paramkb, strparam1, numparam1, naiyo, sakuseiuserid, koshinuserid) values
('kishu', null, 4, '期首月', 'admin', 'admin'),
('shohizeiritsu', null, 10, '消費税率(%)', 'admin', 'admin'),
('zaikohasushorikb', '1', null, '在庫金額端数処理区分 1:切捨 2:切上 3:四捨五入', 'admin', 'admin'),
('saibankb', '1', null, '採番区分', 'admin', 'admin');

-- 部署マスタ
create table mst_busho (
    bushocd character varying(10) primary key,
    oyabushocd character varying(10) not null default ' ',
    bushomei character varying(50) not null,
    bushokanamei character varying(50),
    bushoshamei character varying(50),
    bushoyubinbango character varying(10),
    bushojusho1 character varying(100),
    bushojusho2 character varying(100),
    bushodenwabango character varying(20),
    bushofax character varying(20),
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);
insert into mst_busho (bushocd, bushomei, sakuseiuserid, koshinuserid) values ('001', '本社', 'admin', 'admin');

-- ユーザーマスタ (password は CommonFuncs.EncSHA256 の値)
create table mst_user (
    userid character varying(20) primary key,
    password character varying(64) not null,
    usermei character varying(50) not null,
    bushocd character varying(10) not null,
    kengengrp character varying(10) not null,
    denwabango character varying(20),
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);
insert into mst_user (userid, password, usermei, bushocd, kengengrp, sakuseiuserid, koshinuserid) values
('admin', '8c6976e5b5410415bde908bd4dee15dfb167a9c873fc4bb8a81f6f2ab448a918', '管理者', '001', '1', 'admin', 'admin');

-- 区分マスタ
create table mst_kbn (
    kbtype character varying(20) not null,
    kbcd character varying(20) not null,
    kbmei character varying(50) not null,
    hyojijun numeric(4) not null default 0,
    hyojimei character varying(100) not null,
    biko character varying(200),
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (kbtype, kbcd)
);
insert into mst_kbn (kbtype, kbcd, kbmei, hyojijun, hyojimei, sakuseiuserid, koshinuserid) values
('KENGEN', '1', '管理者', 1, '管理者', 'admin', 'admin'),
('KENGEN', '2', '一般', 2, '一般', 'admin', 'admin'),
('HAISHIFG', '0', '有効', 1, '有効', 'admin', 'admin'),
('HAISHIFG', '1', '廃止', 2, '廃止', 'admin', 'admin'),
('HYOJIKB', '1', 'フォルダ', 1, 'フォルダ', 'admin', 'admin'),
('HYOJIKB', '2', '機能', 2, '機能', 'admin', 'admin');
insert into mst_kbn (kbtype, kbcd, kbmei, hyojijun, hyojimei, sakuseiuserid, koshinuserid) values
('MEISAIKB', '1', '明細', 1, '明細', 'admin', 'admin'),
('MEISAIKB', '2', 'コメント', 2, 'コメント', 'admin', 'admin'),
('MEISAIKB', '3', '小計', 3, '小計', 'admin', 'admin'),
('MEISAIKB', '9', '削除', 4, '削除', 'admin', 'admin'),
('KAZEIKB', '1', '外税', 1, '外税', 'admin', 'admin'),
('KAZEIKB', '2', '内税', 2, '内税', 'admin', 'admin'),
('KAZEIKB', '3', '非課税', 3, '非課税', 'admin', 'admin'),
('HASUSHORIKB', '1', '切捨て', 1, '切捨て', 'admin', 'admin'),
('HASUSHORIKB', '2', '切上げ', 2, '切上げ', 'admin', 'admin'),
('HASUSHORIKB', '3', '四捨五入', 3, '四捨五入', 'admin', 'admin'),
('KESSAIKB', '1', '現金', 1, '現金', 'admin', 'admin'),
('KESSAIKB', '2', '口座振込', 2, '口座振込', 'admin', 'admin'),
('KESSAIKB', '3', '手形', 3, '手形', 'admin', 'admin'),
('KESSAIKB', '4', '相殺', 4, '相殺', 'admin', 'admin'),
('NYUSHUKKINKB', '1', '通常', 1, '通常', 'admin', 'admin'),
('NYUSHUKKINKB', '2', '前受・前払', 2, '前受・前払', 'admin', 'admin'),
('NYUSHUKKINKB', '3', '手数料', 3, '手数料', 'admin', 'admin'),
('NYUSHUKKINKB', '4', '値引', 4, '値引', 'admin', 'admin'),
('NYUSHUKKINKB', '5', '相殺', 5, '相殺', 'admin', 'admin'),
('NYUKINYOTEIKB', '1', '締日から月数・日', 1, '締日から月数・日', 'admin', 'admin'),
('NYUKINYOTEIKB', '2', '締日から日数', 2, '締日から日数', 'admin', 'admin'),
('SHUKKINYOTEIKB', '1', '締日から月数・日', 1, '締日から月数・日', 'admin', 'admin'),
('SHUKKINYOTEIKB', '2', '締日から日数', 2, '締日から日数', 'admin', 'admin'),
('KAIKEIBUNRUIKB', '01', '一般', 1, '一般', 'admin', 'admin'),
('KAIKEIBUNRUIKB', '02', 'その他', 2, 'その他', 'admin', 'admin'),
('KOZAKB', '1', '普通', 1, '普通', 'admin', 'admin'),
('KOZAKB', '2', '当座', 2, '当座', 'admin', 'admin'),
('KOZAKB', '4', '貯蓄', 3, '貯蓄', 'admin', 'admin'),
('ZAIKOKANRIFG', '0', '管理しない', 1, '管理しない', 'admin', 'admin'),
('ZAIKOKANRIFG', '1', '管理する', 2, '管理する', 'admin', 'admin'),
('ZAIKOTANKAKEISANKB', '1', '総平均法', 1, '総平均法', 'admin', 'admin'),
('ZAIKOTANKAKEISANKB', '2', '移動平均法', 2, '移動平均法', 'admin', 'admin'),
('ZAIKOTANKAKEISANKB', '3', '最終仕入原価法', 3, '最終仕入原価法', 'admin', 'admin'),
('ENZANKB', '1', '乗算', 1, '乗算', 'admin', 'admin'),
('ENZANKB', '2', '除算', 2, '除算', 'admin', 'admin'),
('KAMOKUBUNRUIKB', '1', '資産', 1, '資産', 'admin', 'admin'),
('KAMOKUBUNRUIKB', '2', '負債', 2, '負債', 'admin', 'admin'),
('KAMOKUBUNRUIKB', '3', '純資産', 3, '純資産', 'admin', 'admin'),
('KAMOKUBUNRUIKB', '4', '収益', 4, '収益', 'admin', 'admin'),
('KAMOKUBUNRUIKB', '5', '費用', 5, '費用', 'admin', 'admin'),
('HOJOKAMOKUFIELDKB', '0', '使用しない', 1, '使用しない', 'admin', 'admin'),
('HOJOKAMOKUFIELDKB', '1', '伝票の値', 2, '伝票の値', 'admin', 'admin'),
('HOJOKAMOKUFIELDKB', '2', '固定値', 3, '固定値', 'admin', 'admin'),
('BUSHOFIELDKB', '0', '使用しない', 1, '使用しない', 'admin', 'admin'),
('BUSHOFIELDKB', '1', '伝票の値', 2, '伝票の値', 'admin', 'admin'),
('BUSHOFIELDKB', '2', '固定値', 3, '固定値', 'admin', 'admin'),
('SHOHIZEIRITSUFIELDKB', '0', '使用しない', 1, '使用しない', 'admin', 'admin'),
('SHOHIZEIRITSUFIELDKB', '1', '伝票の値', 2, '伝票の値', 'admin', 'admin'),
('SHOHIZEIRITSUFIELDKB', '2', '固定値', 3, '固定値', 'admin', 'admin'),
('TEKIYOFIELDKB', '0', '使用しない', 1, '使用しない', 'admin', 'admin'),
('TEKIYOFIELDKB', '1', '伝票の値', 2, '伝票の値', 'admin', 'admin'),
('TEKIYOFIELDKB', '2', '固定値', 3, '固定値', 'admin', 'admin'),
('PROJECTFIELDKB', '0', '使用しない', 1, '使用しない', 'admin', 'admin'),
('PROJECTFIELDKB', '1', '伝票の値', 2, '伝票の値', 'admin', 'admin'),
('PROJECTFIELDKB', '2', '固定値', 3, '固定値', 'admin', 'admin'),
('KOZAFIELDKB', '0', '使用しない', 1, '使用しない', 'admin', 'admin'),
('KOZAFIELDKB', '1', '伝票の値', 2, '伝票の値', 'admin', 'admin'),
('KOZAFIELDKB', '2', '固定値', 3, '固定値', 'admin', 'admin'),
('TORIHIKISAKIFIELDKB', '0', '使用しない', 1, '使用しない', 'admin', 'admin'),
('TORIHIKISAKIFIELDKB', '1', '伝票の値', 2, '伝票の値', 'admin', 'admin'),
('TORIHIKISAKIFIELDKB', '2', '固定値', 3, '固定値', 'admin', 'admin'),
('SOSAKB', '1', 'ログイン', 1, 'ログイン', 'admin', 'admin'),
('SOSAKB', '2', 'ログアウト', 2, 'ログアウト', 'admin', 'admin'),
('SOSAKB', '3', '機能開始', 3, '機能開始', 'admin', 'admin'),
('SOSAKB', '4', '機能終了', 4, '機能終了', 'admin', 'admin'),
('SOSAKB', '5', '閲覧', 5, '閲覧', 'admin', 'admin'),
('SOSAKB', '6', '印刷', 6, '印刷', 'admin', 'admin'),
('SOSAKB', '7', '登録', 7, '登録', 'admin', 'admin'),
('SOSAKB', '8', '削除', 8, '削除', 'admin', 'admin'),
('DENPYOSHURUIKB', 'MITSUMORI', '見積', 1, '見積', 'admin', 'admin'),
('DENPYOSHURUIKB', 'JUCHU', '受注', 2, '受注', 'admin', 'admin'),
('DENPYOSHURUIKB', 'URIAGE', '売上', 3, '売上', 'admin', 'admin'),
('DENPYOSHURUIKB', 'NYUKIN', '入金', 4, '入金', 'admin', 'admin'),
('DENPYOSHURUIKB', 'HATCHU', '発注', 5, '発注', 'admin', 'admin'),
('DENPYOSHURUIKB', 'SHIIRE', '仕入', 6, '仕入', 'admin', 'admin'),
('DENPYOSHURUIKB', 'SHUKKIN', '出金', 7, '出金', 'admin', 'admin'),
('DENPYOSHURUIKB', 'UKEHARAI', '受払', 8, '受払', 'admin', 'admin'),
('DENPYOSHURUIKB', 'GENKA', '原価', 9, '原価', 'admin', 'admin'),
('DENPYOSHURUIKB', 'FURIKAE', '振替', 10, '振替', 'admin', 'admin'),
('DENPYOSHURUIKB', 'KOTEISHISAN', '固定資産', 11, '固定資産', 'admin', 'admin'),
('JUCHUJOTAI', '1', '未売上', 1, '未売上', 'admin', 'admin'),
('JUCHUJOTAI', '2', '売上済', 2, '売上済', 'admin', 'admin'),
('HATCHUJOTAI', '1', '発注なし', 1, '発注なし', 'admin', 'admin'),
('HATCHUJOTAI', '2', '発注依頼', 2, '発注依頼', 'admin', 'admin'),
('HATCHUJOTAI', '3', '発注済', 3, '発注済', 'admin', 'admin'),
('HATCHUJOTAI', '4', '仕入済', 4, '仕入済', 'admin', 'admin'),
('SHUKKAJOTAI', '1', '引当前', 1, '引当前', 'admin', 'admin'),
('SHUKKAJOTAI', '2', '引当済', 2, '引当済', 'admin', 'admin'),
('SHUKKAJOTAI', '3', '出荷済', 3, '出荷済', 'admin', 'admin'),
('SHUKKAJOTAI', '4', '納品済', 4, '納品済', 'admin', 'admin'),
('HATCHUSHUBETSUKB', '1', '受注発注', 1, '受注発注', 'admin', 'admin'),
('HATCHUSHUBETSUKB', '2', '在庫発注', 2, '在庫発注', 'admin', 'admin'),
('SHISANSHURUIKB', '1', '建物', 1, '建物', 'admin', 'admin'),
('SHISANSHURUIKB', '2', '建物附属設備', 2, '建物附属設備', 'admin', 'admin'),
('SHISANSHURUIKB', '3', '構築物', 3, '構築物', 'admin', 'admin'),
('SHISANSHURUIKB', '4', '機械装置', 4, '機械装置', 'admin', 'admin'),
('SHISANSHURUIKB', '5', '車両運搬具', 5, '車両運搬具', 'admin', 'admin'),
('SHISANSHURUIKB', '6', '工具器具備品', 6, '工具器具備品', 'admin', 'admin'),
('SHISANSHURUIKB', '7', 'ソフトウェア', 7, 'ソフトウェア', 'admin', 'admin'),
('SHOKYAKUHOHOKB', '1', '定額法', 1, '定額法', 'admin', 'admin'),
('SHOKYAKUHOHOKB', '2', '定率法', 2, '定率法', 'admin', 'admin'),
('CHOHYOKB', '1', '請求書', 1, '請求書', 'admin', 'admin'),
('CHOHYOKB', '2', '支払書', 2, '支払書', 'admin', 'admin'),
('CHOHYOKB', '3', '見積書', 3, '見積書', 'admin', 'admin'),
('CHOHYOKB', '4', '注文請書', 4, '注文請書', 'admin', 'admin'),
('CHOHYOKB', '5', '出荷指図書', 5, '出荷指図書', 'admin', 'admin'),
('CHOHYOKB', '6', '前受請求書', 6, '前受請求書', 'admin', 'admin'),
('CHOHYOKB', '7', 'ピッキングリスト', 7, 'ピッキングリスト', 'admin', 'admin'),
('CHOHYOKB', '8', '売上明細表', 8, '売上明細表', 'admin', 'admin'),
('CHOHYOKB', '9', '納品書', 9, '納品書', 'admin', 'admin'),
('CHOHYOKB', '10', '回収予定表', 10, '回収予定表', 'admin', 'admin'),
('CHOHYOKB', '11', '領収書', 11, '領収書', 'admin', 'admin'),
('CHOHYOKB', '12', '売掛残高一覧表', 12, '売掛残高一覧表', 'admin', 'admin'),
('CHOHYOKB', '13', '仕訳帳', 13, '仕訳帳', 'admin', 'admin'),
('CHOHYOKB', '14', '発注書', 14, '発注書', 'admin', 'admin'),
('CHOHYOKB', '15', '売掛帳', 15, '売掛帳', 'admin', 'admin'),
('CHOHYOKB', '16', '買掛帳', 16, '買掛帳', 'admin', 'admin'),
('CHOHYOKB', '17', '現金出納帳', 17, '現金出納帳', 'admin', 'admin'),
('CHOHYOKB', '18', '預金出納帳', 18, '預金出納帳', 'admin', 'admin'),
('CHOHYOKB', '19', '売掛金元帳', 19, '売掛金元帳', 'admin', 'admin'),
('CHOHYOKB', '20', '買掛金元帳', 20, '買掛金元帳', 'admin', 'admin'),
('CHOHYOKB', '21', '商品有高帳', 21, '商品有高帳', 'admin', 'admin'),
('CHOHYOKB', '22', '固定資産台帳', 22, '固定資産台帳', 'admin', 'admin'),
('CHOHYOKB', '23', '試算表', 23, '試算表', 'admin', 'admin'),
('CHOHYOKB', '24', '貸借対照表', 24, '貸借対照表', 'admin', 'admin'),
('CHOHYOKB', '25', '損益計算書', 25, '損益計算書', 'admin', 'admin'),
('CHOHYOKB', '26', '総勘定元帳', 26, '総勘定元帳', 'admin', 'admin'),
('CHOHYOKB', '27', '在庫元帳', 27, '在庫元帳', 'admin', 'admin'),
('CHOHYOKB', '28', '在庫一覧表', 28, '在庫一覧表', 'admin', 'admin'),
('CHOHYOKB', '29', '棚卸表', 29, '棚卸表', 'admin', 'admin'),
('CHOHYOKB', '30', '在庫分析', 30, '在庫分析', 'admin', 'admin'),
('CHOHYOKB', '31', '対象ロット含有品目一覧表', 31, '対象ロット含有品目一覧表', 'admin', 'admin'),
('CHOHYOKB', '32', '対象ロット構成品目一覧表', 32, '対象ロット構成品目一覧表', 'admin', 'admin'),
('CHOHYOKB', '33', 'ロットトレース表', 33, 'ロットトレース表', 'admin', 'admin');

-- メニューマスタ (先頭行がルート)
create table mst_menu (
    kengengrp character varying(10) not null,
    menucd character varying(10) not null,
    oyamenucd character varying(10) not null default ' ',
    menumei character varying(100) not null,
    hyojikb character varying(1) not null,
    kinocd character varying(10) not null default ' ',
    hyojijun numeric(4) not null default 0,
    gaiyo character varying(200),
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (kengengrp, menucd)
);
insert into mst_menu (kengengrp, menucd, oyamenucd, menumei, hyojikb, kinocd, hyojijun, gaiyo, haishifg, sakuseiuserid, koshinuserid) values
('1', '0000', ' ', 'CALLEMEX', '1', ' ', 0, 'メニュー', '0', 'admin', 'admin'),
('1', '0001', '0000', '見積', '1', ' ', 1, '見積', '0', 'admin', 'admin'),
('1', '1001', '0001', '見積書入力', '2', 'A000000001', 1, '見積書入力', '0', 'admin', 'admin'),
('1', '1002', '0001', '見積プルーフリスト', '2', 'A000000002', 2, '見積プルーフリスト', '0', 'admin', 'admin'),
('1', '0002', '0000', '受注・出荷', '1', ' ', 2, '受注・出荷', '0', 'admin', 'admin'),
('1', '1003', '0002', '受注入力', '2', 'B000000001', 1, '受注入力', '0', 'admin', 'admin'),
('1', '1004', '0002', '受注プルーフリスト', '2', 'B000000002', 2, '受注プルーフリスト', '0', 'admin', 'admin'),
('1', '1005', '0002', 'ピッキングリスト(個別)', '2', 'B000000003', 3, 'ピッキングリスト(個別)', '0', 'admin', 'admin'),
('1', '1006', '0002', 'ピッキングリスト(合計)', '2', 'B000000004', 4, 'ピッキングリスト(合計)', '0', 'admin', 'admin'),
('1', '1007', '0002', '出荷確定', '2', 'B000000005', 5, '出荷確定', '0', 'admin', 'admin'),
('1', '1008', '0002', '出荷プルーフリスト', '2', 'B000000006', 6, '出荷プルーフリスト', '0', 'admin', 'admin'),
('1', '1009', '0002', '受注取込', '2', 'B000000007', 7, '受注取込', '0', 'admin', 'admin'),
('1', '0003', '0000', '発注', '1', ' ', 3, '発注', '0', 'admin', 'admin'),
('1', '1010', '0003', '発注入力', '2', 'C000000001', 1, '発注入力', '0', 'admin', 'admin'),
('1', '1011', '0003', '発注一括作成', '2', 'C000000002', 2, '発注一括作成', '0', 'admin', 'admin'),
('1', '1012', '0003', '在庫発注一括作成', '2', 'C000000003', 3, '在庫発注一括作成', '0', 'admin', 'admin'),
('1', '1013', '0003', '発注確定', '2', 'C000000004', 4, '発注確定', '0', 'admin', 'admin'),
('1', '1014', '0003', '発注書', '2', 'C000000005', 5, '発注書', '0', 'admin', 'admin'),
('1', '1015', '0003', '発注プルーフリスト', '2', 'C000000006', 6, '発注プルーフリスト', '0', 'admin', 'admin'),
('1', '1016', '0003', '発注書プルーフリスト', '2', 'C000000007', 7, '発注書プルーフリスト', '0', 'admin', 'admin'),
('1', '1017', '0003', '発注一括原価計画', '2', 'C000000008', 8, '発注一括原価計画', '0', 'admin', 'admin'),
('1', '0004', '0000', '仕入', '1', ' ', 4, '仕入', '0', 'admin', 'admin'),
('1', '1018', '0004', '仕入入力', '2', 'D000000001', 1, '仕入入力', '0', 'admin', 'admin'),
('1', '1019', '0004', '仕入作成', '2', 'D000000002', 2, '仕入作成', '0', 'admin', 'admin'),
('1', '1020', '0004', '仕入プルーフリスト', '2', 'D000000003', 3, '仕入プルーフリスト', '0', 'admin', 'admin'),
('1', '1021', '0004', '仕入取込', '2', 'D000000004', 4, '仕入取込', '0', 'admin', 'admin'),
('1', '0005', '0000', '売上', '1', ' ', 5, '売上', '0', 'admin', 'admin'),
('1', '1022', '0005', '売上入力', '2', 'E000000001', 1, '売上入力', '0', 'admin', 'admin'),
('1', '1023', '0005', '売上一括作成', '2', 'E000000002', 2, '売上一括作成', '0', 'admin', 'admin'),
('1', '1024', '0005', '売上明細表(売上日別)', '2', 'E000000003', 3, '売上明細表(売上日別)', '0', 'admin', 'admin'),
('1', '1025', '0005', '売上明細表(品目別)', '2', 'E000000004', 4, '売上明細表(品目別)', '0', 'admin', 'admin'),
('1', '1026', '0005', '売上明細表(担当者別)', '2', 'E000000005', 5, '売上明細表(担当者別)', '0', 'admin', 'admin'),
('1', '1027', '0005', '売上明細表(得意先別)', '2', 'E000000006', 6, '売上明細表(得意先別)', '0', 'admin', 'admin'),
('1', '1028', '0005', '売上プルーフリスト', '2', 'E000000007', 7, '売上プルーフリスト', '0', 'admin', 'admin'),
('1', '1029', '0005', '売上一覧入力', '2', 'E000000008', 8, '売上一覧入力', '0', 'admin', 'admin'),
('1', '0006', '0000', '在庫', '1', ' ', 6, '在庫', '0', 'admin', 'admin'),
('1', '1030', '0006', '受払入力', '2', 'F000000001', 1, '受払入力', '0', 'admin', 'admin'),
('1', '1031', '0006', '棚卸', '2', 'F000000002', 2, '棚卸', '0', 'admin', 'admin'),
('1', '1032', '0006', '在庫元帳', '2', 'F000000003', 3, '在庫元帳', '0', 'admin', 'admin'),
('1', '1033', '0006', '受払一括作成', '2', 'F000000004', 4, '受払一括作成', '0', 'admin', 'admin'),
('1', '1034', '0006', '在庫単価計算', '2', 'F000000005', 5, '在庫単価計算', '0', 'admin', 'admin'),
('1', '1035', '0006', '受払プルーフリスト', '2', 'F000000006', 6, '受払プルーフリスト', '0', 'admin', 'admin'),
('1', '1036', '0006', '在庫一覧表', '2', 'F000000007', 7, '在庫一覧表', '0', 'admin', 'admin'),
('1', '1037', '0006', '棚卸表', '2', 'F000000008', 8, '棚卸表', '0', 'admin', 'admin'),
('1', '1038', '0006', '在庫分析', '2', 'F000000009', 9, '在庫分析', '0', 'admin', 'admin'),
('1', '0007', '0000', '入金', '1', ' ', 7, '入金', '0', 'admin', 'admin'),
('1', '1039', '0007', '入金入力', '2', 'G000000001', 1, '入金入力', '0', 'admin', 'admin'),
('1', '1040', '0007', '入金消込', '2', 'G000000002', 2, '入金消込', '0', 'admin', 'admin'),
('1', '1041', '0007', '入金プルーフリスト', '2', 'G000000003', 3, '入金プルーフリスト', '0', 'admin', 'admin'),
('1', '0008', '0000', '出金', '1', ' ', 8, '出金', '0', 'admin', 'admin'),
('1', '1042', '0008', '出金入力', '2', 'H000000001', 1, '出金入力', '0', 'admin', 'admin'),
('1', '1043', '0008', '出金プルーフリスト', '2', 'H000000002', 2, '出金プルーフリスト', '0', 'admin', 'admin'),
('1', '1044', '0008', '出金消込', '2', 'H000000003', 3, '出金消込', '0', 'admin', 'admin'),
('1', '1045', '0008', '振込FB作成', '2', 'H000000004', 4, '振込FB作成', '0', 'admin', 'admin'),
('1', '0009', '0000', '原価', '1', ' ', 9, '原価', '0', 'admin', 'admin'),
('1', '1046', '0009', '原価入力', '2', 'I000000001', 1, '原価入力', '0', 'admin', 'admin'),
('1', '1047', '0009', '原価プルーフリスト', '2', 'I000000002', 2, '原価プルーフリスト', '0', 'admin', 'admin'),
('1', '0010', '0000', '請求', '1', ' ', 10, '請求', '0', 'admin', 'admin'),
('1', '1048', '0010', '請求締処理', '2', 'J000000001', 1, '請求締処理', '0', 'admin', 'admin'),
('1', '1049', '0010', '請求明細表', '2', 'J000000002', 2, '請求明細表', '0', 'admin', 'admin'),
('1', '1050', '0010', '前受請求', '2', 'J000000003', 3, '前受請求', '0', 'admin', 'admin'),
('1', '1051', '0010', '回収予定表', '2', 'J000000004', 4, '回収予定表', '0', 'admin', 'admin'),
('1', '1052', '0010', '回収予定表(担当別)', '2', 'J000000005', 5, '回収予定表(担当別)', '0', 'admin', 'admin'),
('1', '1053', '0010', '売掛一覧表', '2', 'J000000006', 6, '売掛一覧表', '0', 'admin', 'admin'),
('1', '1054', '0010', '請求プルーフリスト', '2', 'J000000007', 7, '請求プルーフリスト', '0', 'admin', 'admin'),
('1', '1055', '0010', '前受請求プルーフリスト', '2', 'J000000008', 8, '前受請求プルーフリスト', '0', 'admin', 'admin'),
('1', '0011', '0000', '支払', '1', ' ', 11, '支払', '0', 'admin', 'admin'),
('1', '1056', '0011', '支払締処理', '2', 'K000000001', 1, '支払締処理', '0', 'admin', 'admin'),
('1', '1057', '0011', '支払プルーフリスト', '2', 'K000000002', 2, '支払プルーフリスト', '0', 'admin', 'admin'),
('1', '0012', '0000', '会計', '1', ' ', 12, '会計', '0', 'admin', 'admin'),
('1', '1058', '0012', '仕訳帳', '2', 'L000000001', 1, '仕訳帳', '0', 'admin', 'admin'),
('1', '1060', '0012', '会計月次締', '2', 'L000000002', 2, '会計月次締', '0', 'admin', 'admin'),
('1', '1061', '0012', '総勘定元帳', '2', 'L000000003', 3, '総勘定元帳', '0', 'admin', 'admin'),
('1', '1062', '0012', '売掛帳', '2', 'L000000004', 4, '売掛帳', '0', 'admin', 'admin'),
('1', '1063', '0012', '買掛帳', '2', 'L000000005', 5, '買掛帳', '0', 'admin', 'admin'),
('1', '1064', '0012', '現金出納帳', '2', 'L000000006', 6, '現金出納帳', '0', 'admin', 'admin'),
('1', '1065', '0012', '預金出納帳', '2', 'L000000007', 7, '預金出納帳', '0', 'admin', 'admin'),
('1', '1066', '0012', '売掛元帳', '2', 'L000000008', 8, '売掛元帳', '0', 'admin', 'admin'),
('1', '1067', '0012', '買掛元帳', '2', 'L000000009', 9, '買掛元帳', '0', 'admin', 'admin'),
('1', '1068', '0012', '商品有高帳', '2', 'L000000010', 10, '商品有高帳', '0', 'admin', 'admin'),
('1', '1069', '0012', '固定資産入力', '2', 'L000000011', 11, '固定資産入力', '0', 'admin', 'admin'),
('1', '1070', '0012', '合計残高試算表', '2', 'L000000012', 12, '合計残高試算表', '0', 'admin', 'admin'),
('1', '1071', '0012', '振替伝票入力', '2', 'L000000013', 13, '振替伝票入力', '0', 'admin', 'admin'),
('1', '1072', '0012', '振替プルーフリスト', '2', 'L000000014', 14, '振替プルーフリスト', '0', 'admin', 'admin'),
('1', '1073', '0012', '決算処理', '2', 'L000000015', 15, '決算処理', '0', 'admin', 'admin'),
('1', '1074', '0012', '貸借対照表', '2', 'L000000016', 16, '貸借対照表', '0', 'admin', 'admin'),
('1', '1075', '0012', '損益計算書', '2', 'L000000017', 17, '損益計算書', '0', 'admin', 'admin'),
('1', '0013', '0000', 'マスタ', '1', ' ', 13, 'マスタ', '0', 'admin', 'admin'),
('1', '1076', '0013', '得意先テンプレート', '2', 'X000000001', 1, '得意先テンプレート', '0', 'admin', 'admin'),
('1', '1077', '0013', '得意先マスタ', '2', 'X000000002', 2, '得意先マスタ', '0', 'admin', 'admin'),
('1', '1078', '0013', '取引先マスタ', '2', 'X000000003', 3, '取引先マスタ', '0', 'admin', 'admin'),
('1', '1079', '0013', '配送先マスタ', '2', 'X000000004', 4, '配送先マスタ', '0', 'admin', 'admin'),
('1', '1080', '0013', '品目マスタ', '2', 'X000000005', 5, '品目マスタ', '0', 'admin', 'admin'),
('1', '1081', '0013', '帳票マスタ', '2', 'X000000006', 6, '帳票マスタ', '0', 'admin', 'admin'),
('1', '1082', '0013', 'ユーザーマスタ', '2', 'X000000007', 7, 'ユーザーマスタ', '0', 'admin', 'admin'),
('1', '1083', '0013', '仕入先マスタ', '2', 'X000000008', 8, '仕入先マスタ', '0', 'admin', 'admin'),
('1', '1084', '0013', '案件マスタ', '2', 'X000000009', 9, '案件マスタ', '0', 'admin', 'admin'),
('1', '1085', '0013', '荷姿マスタ', '2', 'X000000010', 10, '荷姿マスタ', '0', 'admin', 'admin'),
('1', '1086', '0013', '単位マスタ', '2', 'X000000011', 11, '単位マスタ', '0', 'admin', 'admin'),
('1', '1087', '0013', '単価ランクマスタ', '2', 'X000000012', 12, '単価ランクマスタ', '0', 'admin', 'admin'),
('1', '1088', '0013', '単価マスタ', '2', 'X000000013', 13, '単価マスタ', '0', 'admin', 'admin'),
('1', '1089', '0013', '倉庫マスタ', '2', 'X000000014', 14, '倉庫マスタ', '0', 'admin', 'admin'),
('1', '1090', '0013', '区分マスタ', '2', 'X000000015', 15, '区分マスタ', '0', 'admin', 'admin'),
('1', '1091', '0013', '単位換算マスタ', '2', 'X000000016', 16, '単位換算マスタ', '0', 'admin', 'admin'),
('1', '1092', '0013', '部署マスタ', '2', 'X000000017', 17, '部署マスタ', '0', 'admin', 'admin'),
('1', '1093', '0013', 'ロットマスタ', '2', 'X000000018', 18, 'ロットマスタ', '0', 'admin', 'admin'),
('1', '1094', '0013', '口座マスタ', '2', 'X000000019', 19, '口座マスタ', '0', 'admin', 'admin'),
('1', '1095', '0013', '勘定科目マスタ', '2', 'X000000020', 20, '勘定科目マスタ', '0', 'admin', 'admin'),
('1', '1096', '0013', '伝票仕訳マスタ', '2', 'X000000021', 21, '伝票仕訳マスタ', '0', 'admin', 'admin'),
('1', '1097', '0013', 'システムマスタ', '2', 'X000000024', 24, 'システムマスタ', '0', 'admin', 'admin'),
('1', '1098', '0013', 'メニューマスタ', '2', 'X000000025', 25, 'メニューマスタ', '0', 'admin', 'admin'),
('1', '0014', '0000', 'システム', '1', ' ', 14, 'システム', '0', 'admin', 'admin'),
('1', '1099', '0014', '操作ログ', '2', 'Z000000001', 1, '操作ログ', '0', 'admin', 'admin'),
('1', '1100', '0014', '伝票履歴', '2', 'Z000000002', 2, '伝票履歴', '0', 'admin', 'admin'),
('1', '1101', '0014', '帳票発行履歴', '2', 'Z000000003', 3, '帳票発行履歴', '0', 'admin', 'admin'),
('1', '1102', '0014', 'DBバックアップ', '2', 'Z000000004', 4, 'DBバックアップ', '0', 'admin', 'admin'),
('1', '1103', '0014', 'DBリストア', '2', 'Z000000005', 5, 'DBリストア', '0', 'admin', 'admin'),
('1', '1104', '0014', '状況照会', '2', 'Z000000006', 6, '状況照会', '0', 'admin', 'admin');

-- 取引先マスタ
create table mst_torihikisaki (
    torihikisakicd character varying(20) primary key,
    oyatorihikisakicd character varying(20) not null default ' ',
    torihikisakimei character varying(100) not null,
    torihikisakikanamei character varying(100) not null,
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);

-- 得意先マスタ
create table mst_tokuisaki (
    tokuisakicd character varying(20) primary key,
    oyatokuisakicd character varying(20) not null default ' ',
    torihikisakicd character varying(20) not null,
    tokuisakimei character varying(100) not null,
    tokuisakiatena character varying(100),
    tokuisakikanamei character varying(100) not null,
    tokuisakiyubinbango character varying(10),
    tokuisakijusho character varying(200),
    tokuisakidenwabango character varying(20),
    tokuisakifax character varying(20),
    tantobushocd character varying(10) not null,
    tantoshamei character varying(40),
    kessaikb character varying(10),
    nyukinkozacd character varying(20),
    tankarankcd character varying(20) not null default ' ',
    tokuisakicomment character varying(200),
    shanaitantoshacd character varying(20) not null,
    kingakuhasushorikb character varying(10) not null,
    shohizeihasushorikb character varying(10) not null,
    maeukenyukinyoteibi numeric,
    maeukenyukinwariai numeric,
    tokuisakishimebi numeric not null,
    nyukinyoteikb character varying(10) not null,
    nyukinyoteitsuki numeric not null,
    nyukinyoteibi numeric not null,
    nyukinyoteinissu numeric not null,
    tokuisakishimegroupno numeric not null,
    kaikeibunruicd character varying(10) not null,
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);

-- 仕入先マスタ
create table mst_shiiresaki (
    shiiresakicd character varying(20) primary key,
    oyashiiresakicd character varying(20) not null default ' ',
    torihikisakicd character varying(20) not null,
    shiiresakimei character varying(100) not null,
    shiiresakikanamei character varying(100) not null,
    shiiresakiyubinbango character varying(10),
    shiiresakijusho character varying(200),
    shiiresakidenwabango character varying(20),
    shiiresakifax character varying(20),
    tantobushocd character varying(10) not null,
    tantoshamei character varying(40),
    kessaikb character varying(10),
    shukkinkozacd character varying(20),
    furikomikozacd character varying(20),
    comment character varying(200),
    shanaitantoshacd character varying(20) not null,
    kingakuhasushorikb character varying(10) not null,
    shohizeihasushorikb character varying(10) not null,
    maebaraishukkinyoteibi numeric,
    maebaraishukkinwariai numeric,
    shiiresakishimebi numeric not null,
    shukkinyoteikb character varying(10) not null,
    shukkinyoteitsuki numeric not null,
    shukkinyoteibi numeric not null,
    shukkinyoteinissu numeric not null,
    shiiresakishimegroupno numeric not null,
    kaikeibunruicd character varying(10) not null,
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);

-- 配送先マスタ
create table mst_haisosaki (
    torihikisakicd character varying(20) not null,
    haisosakino numeric not null,
    haisosakiatena1 character varying(100) not null,
    haisosakikanamei character varying(100) not null,
    haisosakiyubinbango character varying(10),
    haisosakijusho1 character varying(50),
    haisosakijusho2 character varying(50),
    haisosakijusho3 character varying(50),
    haisosakidenwabango character varying(20),
    haisosakifax character varying(20),
    haiosakitantosha character varying(40),
    saishuhaisosakimei character varying(100),
    shanaitantoshacd character varying(20),
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (torihikisakicd, haisosakino)
);

-- 品目マスタ
create table mst_hinmoku (
    hinmokucd character varying(20) primary key,
    oyahinmokucd character varying(20) not null default ' ',
    hinmokumei character varying(100) not null,
    kanamei character varying(100) not null,
    kikaku character varying(100) not null default ' ',
    kataban character varying(100) not null default ' ',
    teika numeric,
    biko character varying(200) not null default ' ',
    nisugatacd character varying(20) not null,
    tanicd character varying(20) not null,
    tanicdzaiko character varying(20) not null,
    shukkosokocd character varying(20) not null,
    nyukosokocd character varying(20) not null,
    shiiresakicd character varying(20) not null,
    kaikeibunruicd character varying(10) not null,
    tekiseizaikosu numeric,
    jidohatchusuryo numeric,
    hyojungenkatanka numeric not null,
    kazeikb character varying(10) not null,
    shohizeiritsu numeric not null,
    zaikokanrifg character varying(1) not null,
    zaikotankakeisankb character varying(10) not null,
    ararijogen numeric,
    ararikagen numeric,
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);

-- レポートマスタ
create table mst_report (
    kinocd character varying(20) not null,
    torihikisakicd character varying(20) not null default ' ',
    haisosakino numeric not null default 0,
    chohyokb character varying(2) not null,
    reportfilemei character varying(100) not null,
    param character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (kinocd, torihikisakicd, haisosakino, chohyokb)
);

-- プロジェクトマスタ
create table mst_project (
    projectcd character varying(20) primary key,
    oyaprojectcd character varying(20) not null default ' ',
    projectmei character varying(100) not null,
    projectjun numeric(3) not null,
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);

-- 荷姿マスタ
create table mst_nisugata (
    nisugatacd character varying(20) primary key,
    nisugatamei character varying(50) not null,
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);

-- 単位マスタ
create table mst_tani (
    tanicd character varying(20) primary key,
    tanimei character varying(50) not null,
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);

-- 単価ランクマスタ
create table mst_tankarank (
    tankarankcd character varying(20) primary key,
    tankarankmei character varying(50) not null,
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);

-- 単価マスタ (取引先cd・単価ランクcd の空白は指定なし)
create table mst_tanka (
    hinmokucd character varying(20) not null,
    torihikisakicd character varying(20) not null default ' ',
    nisugatacd character varying(20) not null,
    tankarankcd character varying(20) not null default ' ',
    tanicd character varying(20) not null,
    uriagetanka numeric not null,
    shiiretanka numeric not null,
    uriagekazeikb character varying(10) not null,
    shiirekazeikb character varying(10),
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (hinmokucd, torihikisakicd, nisugatacd, tankarankcd, tanicd)
);

-- 倉庫マスタ
create table mst_soko (
    sokocd character varying(10) primary key,
    sokomei character varying(100) not null,
    sokomeikana character varying(100) not null,
    sokoyubinbango character varying(10),
    sokojusho character varying(200),
    sokotantoshamei character varying(40),
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);

-- 単位換算マスタ
create table mst_tanikansan (
    hinmokucd character varying(20) not null,
    kansanmaetanicd character varying(20) not null,
    kansangotanicd character varying(20) not null,
    kansanenzankb character varying(10) not null,
    kansanchi numeric not null,
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (hinmokucd, kansanmaetanicd, kansangotanicd)
);

-- ロットマスタ
create table mst_lot (
    hinmokucd character varying(20) not null,
    lotno character varying(50) not null,
    seizobi date not null,
    shohikigen date not null,
    memo character varying(200),
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (hinmokucd, lotno)
);

-- 口座マスタ (依頼人は Ver20240313_updatetable.sql で追加)
create table mst_koza (
    kozacd character varying(20) primary key,
    kozamei character varying(40) not null,
    kozakanamei character varying(40) not null,
    ginkocd character varying(4),
    shitencd character varying(3),
    kozabango character varying(7),
    kozakb character varying(10),
    kozameiginin character varying(40),
    kokyakucd1 character varying(20),
    kokyakucd2 character varying(20),
    fbfurikomikb character varying(1),
    fbshikibetsuhyoji character varying(1),
    comment character varying(200),
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);

-- 勘定科目マスタ (フィールド区分 0:使用しない 1:伝票の値 2:固定値)
create table mst_kamoku (
    kamokucd character varying(20) primary key,
    oyakamokucd character varying(20) not null default ' ',
    kamokumei character varying(50) not null,
    hojokamokufield character varying(10) not null,
    kamokubunruicd character varying(10) not null,
    hojokamoku character varying(30),
    bushofield character varying(10) not null,
    busho character varying(20),
    shohizeiritsufield character varying(10) not null,
    shohizeiritsu numeric,
    tekiyofield character varying(10) not null,
    tekiyo character varying(200),
    projectfield character varying(10) not null,
    project character varying(40),
    kozafield character varying(10) not null,
    koza character varying(20),
    torihikisakifield character varying(10) not null,
    torihikisaki character varying(20),
    memo character varying(50),
    hyojijun numeric(4) not null,
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);

-- 伝票仕訳マスタ (入出金区分は Ver20240327_updatetable.sql で追加)
create table mst_denpyoshiwake (
    denpyoshuruicd character varying(20) not null,
    torihikisakibunruicd character varying(10) not null default ' ',
    hinmokubunruicd character varying(10) not null default ' ',
    kazeikb character varying(10) not null default ' ',
    kozacd character varying(20) not null default ' ',
    kessaikb character varying(10) not null default ' ',
    karikatakamokucd character varying(20) not null,
    kashikatakamokucd character varying(20) not null,
    haishifg character varying(1) not null default '0',
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    constraint mst_denpyoshiwake_pkey primary key (denpyoshuruicd, torihikisakibunruicd, hinmokubunruicd, kazeikb, kozacd, kessaikb)
);

-- 操作ログ
create table dat_sosalog (
    sosalogno serial primary key,
    sosanichiji timestamp not null default now(),
    tanmatsumei character varying(100),
    sosakb character varying(2) not null,
    kinocd character varying(10),
    parameter text,
    kensu numeric,
    riyosha character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);

-- 排他 (同じキーの行は一つだけ)
create table dat_haita (
    haitakb character varying(1) not null,
    denpyoshuruicd character varying(20) not null,
    srclist text not null,
    mastercd character varying(30) not null,
    tokuisakicd character varying(20) not null,
    shiiresakicd character varying(20) not null,
    tanaoroshibi date not null,
    tanaoroshisokocd character varying(10) not null,
    kinocd character varying(10),
    riyosha character varying(20),
    tanmatsumei character varying(100),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (haitakb, denpyoshuruicd, srclist, mastercd, tokuisakicd, shiiresakicd, tanaoroshibi, tanaoroshisokocd)
);

-- 承認
create table mst_shonin (
    kinocd character varying(10) not null,
    tantoshaid character varying(20) not null,
    shoninshaid character varying(20) not null,
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (kinocd, tantoshaid, shoninshaid)
);

-- 帳票発行履歴
create table dat_chohyohakkorireki (
    chohyokb character varying(2) not null,
    chohyono numeric not null,
    kijunbi date,
    hakkosha character varying(20),
    hakkonichiji timestamp not null default now(),
    hakkoriyu character varying(200),
    tantoshaid character varying(20),
    bushocd character varying(10),
    shoninnichiji timestamp,
    shoninshaid character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);

-- 帳票内訳
create table dat_chohyouchiwake (
    chohyokb character varying(2) not null,
    chohyono numeric not null,
    denpyoshuruicd character varying(20) not null,
    denpyono numeric not null,
    rirekino numeric not null,
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);
create sequence seq_chohyono;

-- 受注伝票 (受注Noは seq_juchuno で採番)
create sequence seq_juchuno;
create table dat_d_juchu (
    juchuno numeric primary key,
    juchubi date not null,
    tokuisakicd character varying(20) not null,
    tokuisakimei character varying(100),
    torihikisakicd character varying(20),
    tankarankcd character varying(20),
    projectcd character varying(20),
    mitsumorino numeric,
    biko character varying(200),
    tantoshaid character varying(20) not null,
    bushocd character varying(10) not null,
    shoninnichiji timestamp,
    shoninshaid character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    denpyosakuseikb character varying(2) not null default '1'
);

-- 受注明細 (明細CDは seq_juchumeisaicd で採番)
create sequence seq_juchumeisaicd;
create table dat_m_juchu (
    juchuno numeric not null,
    meisaicd character varying(20) not null,
    gyono numeric not null,
    oyameisaicd character varying(20) not null default ' ',
    meisaikb character varying(2) not null,
    hinmokucd character varying(20),
    hinmokumei character varying(100),
    kikaku character varying(100),
    kataban character varying(100),
    suryo numeric,
    nisugatacd character varying(20),
    tanicd character varying(20),
    tanka numeric,
    kingaku numeric,
    kazeikb character varying(10),
    shohizeiritsu numeric,
    shohizeigaku numeric,
    genkatanka numeric,
    nokibi date,
    shukkosokocd character varying(20),
    nyukosokocd character varying(20),
    haisosakino character varying(10),
    juchujotai character varying(2),
    hatchujotai character varying(2),
    shukkajotai character varying(2),
    biko character varying(200),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (juchuno, meisaicd)
);

-- 受注伝票履歴 (insert_r_juchu が登録・更新のたびに伝票を写す。列の並びは dat_d_juchu と同じにする)
create table dat_rd_juchu (
    rirekino numeric not null,
    sakujofg character varying(1) not null default '0',
    like dat_d_juchu including defaults,
    primary key (juchuno, rirekino)
);

-- 見積・発注・仕入・売上伝票
-- 見積伝票 (見積Noは seq_mitsumorino、明細CDは seq_mitsumorimeisaicd で採番)
create sequence seq_mitsumorino;
create sequence seq_mitsumorimeisaicd;
create table dat_d_mitsumori (
    mitsumorino numeric primary key,
    mitsumoribi date not null,
    tokuisakicd character varying(20) not null,
    tokuisakimei character varying(100),
    torihikisakicd character varying(20),
    tankarankcd character varying(20),
    projectcd character varying(20),
    mitsumorikenmei character varying(200),
    nohinbi character varying(100),
    yukokigen character varying(100),
    shiharaijoken character varying(100),
    biko character varying(200),
    shanaibiko character varying(200),
    tantoshaid character varying(20) not null,
    bushocd character varying(10) not null,
    shoninnichiji timestamp,
    shoninshaid character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);
create table dat_m_mitsumori (
    mitsumorino numeric not null,
    meisaicd character varying(20) not null,
    gyono numeric not null,
    oyameisaicd character varying(20) not null default ' ',
    meisaikb character varying(2) not null,
    hinmokucd character varying(20),
    hinmokumei character varying(100),
    kikaku character varying(100),
    kataban character varying(100),
    suryo numeric,
    nisugatacd character varying(20),
    tanicd character varying(20),
    tanka numeric,
    kingaku numeric,
    kazeikb character varying(10),
    shohizeiritsu numeric,
    shohizeigaku numeric,
    genkatanka numeric,
    biko character varying(200),
    shanaibiko character varying(200),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (mitsumorino, meisaicd)
);

-- 発注伝票 (受注Noは元の受注。明細の確定配送日・確定着日は発注確定で入る)
create sequence seq_hatchuno;
create sequence seq_hatchumeisaicd;
create table dat_d_hatchu (
    hatchuno numeric primary key,
    hatchubi date not null,
    shiiresakicd character varying(20) not null,
    torihikisakicd character varying(20),
    projectcd character varying(20),
    noki date,
    hatchushubetsukb character varying(10),
    kessaikb character varying(10),
    juchuno numeric,
    biko character varying(200),
    shanaibiko character varying(200),
    tantoshaid character varying(20) not null,
    bushocd character varying(10) not null,
    shoninnichiji timestamp,
    shoninshaid character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);
create table dat_m_hatchu (
    hatchuno numeric not null,
    meisaicd character varying(20) not null,
    gyono numeric not null,
    oyameisaicd character varying(20) not null default ' ',
    meisaikb character varying(2) not null,
    hinmokucd character varying(20),
    hinmokumei character varying(100),
    kikaku character varying(100),
    kataban character varying(100),
    suryo numeric,
    nisugatacd character varying(20),
    tanicd character varying(20),
    tanka numeric,
    kingaku numeric,
    kazeikb character varying(10),
    shohizeiritsu numeric,
    shohizeigaku numeric,
    nokibi date,
    nyukosokocd character varying(20),
    kakuteihaisobi date,
    kakuteichakubi date,
    biko character varying(200),
    shanaibiko character varying(200),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (hatchuno, meisaicd)
);

-- 仕入伝票 (明細の発注No・発注明細CDは仕入のもとになった発注明細。支払締日・支払Noは支払処理で入る)
create sequence seq_shiireno;
create sequence seq_shiiremeisaicd;
create table dat_d_shiire (
    shiireno numeric primary key,
    shiirebi date not null,
    shiiresakicd character varying(20) not null,
    torihikisakicd character varying(20),
    projectcd character varying(20),
    kessaikb character varying(10),
    shiharaiyoteibi date,
    shiharaishimeyoteibi date,
    shiharaishimebi date,
    shiharaino numeric,
    biko character varying(200),
    shanaibiko character varying(200),
    tantoshaid character varying(20) not null,
    bushocd character varying(10) not null,
    shoninnichiji timestamp,
    shoninshaid character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);
create table dat_m_shiire (
    shiireno numeric not null,
    meisaicd character varying(20) not null,
    gyono numeric not null,
    oyameisaicd character varying(20) not null default ' ',
    meisaikb character varying(2) not null,
    hinmokucd character varying(20),
    hinmokumei character varying(100),
    kikaku character varying(100),
    kataban character varying(100),
    lotno character varying(20),
    suryo numeric,
    nisugatacd character varying(20),
    tanicd character varying(20),
    tanka numeric,
    kingaku numeric,
    kazeikb character varying(10),
    shohizeiritsu numeric,
    shohizeigaku numeric,
    nyukosokocd character varying(20),
    shiirekarikatakamokucd character varying(20),
    shiirekashikatakamokucd character varying(20),
    biko character varying(200),
    shanaibiko character varying(200),
    hatchuno numeric,
    hatchumeisaicd character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (shiireno, meisaicd)
);

-- 売上伝票 (受注Noは元の受注)
create sequence seq_uriageno;
create sequence seq_uriagemeisaicd;
create table dat_d_uriage (
    uriageno numeric primary key,
    uriagebi date not null,
    tokuisakicd character varying(20) not null,
    tokuisakimei character varying(100),
    torihikisakicd character varying(20),
    tankarankcd character varying(20),
    projectcd character varying(20),
    seikyubi date,
    juchuno numeric,
    biko character varying(200),
    shanaibiko character varying(200),
    tantoshaid character varying(20) not null,
    bushocd character varying(10) not null,
    shoninnichiji timestamp,
    shoninshaid character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);
create table dat_m_uriage (
    uriageno numeric not null,
    meisaicd character varying(20) not null,
    gyono numeric not null,
    oyameisaicd character varying(20) not null default ' ',
    meisaikb character varying(2) not null,
    hinmokucd character varying(20),
    hinmokumei character varying(100),
    kikaku character varying(100),
    kataban character varying(100),
    lotno character varying(20),
    suryo numeric,
    nisugatacd character varying(20),
    tanicd character varying(20),
    tanka numeric,
    kingaku numeric,
    kazeikb character varying(10),
    shohizeiritsu numeric,
    shohizeigaku numeric,
    genkatanka numeric,
    shukkosokocd character varying(20),
    uriagekarikatakamokucd character varying(20),
    uriagekashikatakamokucd character varying(20),
    biko character varying(200),
    shanaibiko character varying(200),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (uriageno, meisaicd)
);

-- 見積・発注・仕入・売上の伝票・明細履歴 (insert_r_* が登録・更新のたびに写す。列の並びはもとの表と同じにする)
create table dat_rd_mitsumori (rirekino numeric not null, sakujofg character varying(1) not null default '0', like dat_d_mitsumori including defaults, primary key (mitsumorino, rirekino));
create table dat_rm_mitsumori (rirekino numeric not null, sakujofg character varying(1) not null default '0', like dat_m_mitsumori including defaults, primary key (mitsumorino, rirekino, meisaicd));
create table dat_rd_hatchu (rirekino numeric not null, sakujofg character varying(1) not null default '0', like dat_d_hatchu including defaults, primary key (hatchuno, rirekino));
create table dat_rm_hatchu (rirekino numeric not null, sakujofg character varying(1) not null default '0', like dat_m_hatchu including defaults, primary key (hatchuno, rirekino, meisaicd));
create table dat_rd_shiire (rirekino numeric not null, sakujofg character varying(1) not null default '0', like dat_d_shiire including defaults, primary key (shiireno, rirekino));
create table dat_rm_shiire (rirekino numeric not null, sakujofg character varying(1) not null default '0', like dat_m_shiire including defaults, primary key (shiireno, rirekino, meisaicd));
create table dat_rd_uriage (rirekino numeric not null, sakujofg character varying(1) not null default '0', like dat_d_uriage including defaults, primary key (uriageno, rirekino));
create table dat_rm_uriage (rirekino numeric not null, sakujofg character varying(1) not null default '0', like dat_m_uriage including defaults, primary key (uriageno, rirekino, meisaicd));

-- 発注伝票の履歴 (発注には Ver ファイルが無いので関数はここで作る)
create or replace function insert_r_hatchu(p_hatchuno numeric, p_userid character varying) returns numeric as $$
declare
    v_rirekino numeric;
begin
    select coalesce(max(rirekino), 0) + 1 into v_rirekino from dat_rd_hatchu where hatchuno = p_hatchuno;
    insert into dat_rd_hatchu select v_rirekino, '0', d.* from dat_d_hatchu d where d.hatchuno = p_hatchuno;
    insert into dat_rm_hatchu select v_rirekino, '0', m.* from dat_m_hatchu m where m.hatchuno = p_hatchuno;
    update dat_rd_hatchu set koshinuserid = p_userid, koshinnichiji = now() where hatchuno = p_hatchuno and rirekino = v_rirekino;
    return v_rirekino;
end;
$$ language plpgsql;
create or replace function delete_r_hatchu(p_hatchuno numeric, p_userid character varying) returns numeric as $$
begin
    update dat_rd_hatchu set sakujofg = '1', koshinuserid = p_userid, koshinnichiji = now() where hatchuno = p_hatchuno;
    update dat_rm_hatchu set sakujofg = '1' where hatchuno = p_hatchuno;
    return p_hatchuno;
end;
$$ language plpgsql;

-- 見積書・発注書・納品書 (伝票入力から印刷する帳票)
insert into mst_report (kinocd, chohyokb, reportfilemei, sakuseiuserid, koshinuserid) values
('A000000001', '3', 'Mitsumorisho.xlsx', 'admin', 'admin'),
('C000000001', '14', 'Hatchusho.xlsx', 'admin', 'admin'),
('E000000001', '9', 'Nohinsho.xlsx', 'admin', 'admin');

-- 伝票入力から印刷する帳票 (template/ のファイル)
insert into mst_report (kinocd, chohyokb, reportfilemei, sakuseiuserid, koshinuserid) values
('B000000001', '4', 'ChumonUkesho.xlsx', 'admin', 'admin');

-- 原価・固定資産・振替伝票
-- 原価伝票 (原価Noは seq_genkano、明細CDは seq_genkameisaicd で採番)
create sequence seq_genkano;
create sequence seq_genkameisaicd;
create table dat_d_genka (
    genkano numeric primary key,
    uriageno numeric,
    keijobi date not null,
    projectcd character varying(20),
    biko character varying(200),
    shanaibiko character varying(200),
    tantoshaid character varying(20) not null,
    bushocd character varying(10) not null,
    shoninnichiji timestamp,
    shoninshaid character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);
create table dat_m_genka (
    genkano numeric not null,
    meisaicd character varying(20) not null,
    gyono numeric not null,
    oyameisaicd character varying(20) not null default ' ',
    meisaikb character varying(2) not null,
    hinmokucd character varying(20),
    hinmokumei character varying(100),
    kikaku character varying(100),
    kataban character varying(100),
    lotno character varying(20),
    nisugatacd character varying(20),
    suryo numeric,
    tanicd character varying(20),
    tanka numeric,
    kingaku numeric,
    biko character varying(200),
    shanaibiko character varying(200),
    genkakarikatakamokucd character varying(20),
    genkakashikatakamokucd character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (genkano, meisaicd)
);

-- 固定資産 (固定資産Noは seq_koteishisanno、明細CDは seq_koteishisanmeisaicd、固定資産台帳の帳票Noは seq_koteishisandaichono で採番)
create sequence seq_koteishisanno;
create sequence seq_koteishisanmeisaicd;
create sequence seq_koteishisandaichono;
create table dat_d_koteishisan (
    koteishisanno numeric primary key,
    shutokubi date not null,
    kyoyobi date not null,
    koteishisanmei character varying(100) not null,
    projectcd character varying(20),
    tantoshaid character varying(20) not null,
    bushocd character varying(10) not null,
    shisanshuruicd character varying(10) not null,
    suryo numeric not null,
    tanimei character varying(20) not null,
    taiyonensu numeric not null,
    shokyakuhohokb character varying(10) not null,
    shokyakuritsu numeric not null,
    kaiteishokyakuritsu numeric,
    hoshoritsu numeric,
    secchibasho character varying(100),
    zanzonkagaku numeric not null,
    biko character varying(200),
    shanaibiko character varying(200),
    torihikisakicd character varying(20) not null default ' ',
    shoninnichiji timestamp,
    shoninshaid character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);
create table dat_m_koteishisan (
    koteishisanno numeric not null,
    meisaicd character varying(20) not null,
    gyono numeric not null,
    oyameisaicd character varying(20) not null default ' ',
    meisaikb character varying(2) not null,
    hasseibi date,
    tekiyo character varying(200),
    shutokukagaku numeric,
    genkashokyakuhi numeric,
    chobokagaku numeric,
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (koteishisanno, meisaicd)
);

-- 振替伝票 (振替Noは seq_furikaeno、明細CDは seq_furikaemeisaicd で採番。元伝票は入金・出金伝票)
create sequence seq_furikaeno;
create sequence seq_furikaemeisaicd;
create table dat_d_furikae (
    furikaeno numeric primary key,
    denpyoshuruicd character varying(20),
    motodenpyono numeric,
    hasseibi date not null,
    projectcd character varying(20),
    biko character varying(200),
    shanaibiko character varying(200),
    tantoshaid character varying(20) not null,
    bushocd character varying(10) not null,
    shoninnichiji timestamp,
    shoninshaid character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);
create table dat_m_furikae (
    furikaeno numeric not null,
    meisaicd character varying(20) not null,
    gyono numeric not null,
    oyameisaicd character varying(20) not null default ' ',
    meisaikb character varying(2) not null,
    furikaekingaku numeric,
    biko character varying(200),
    shanaibiko character varying(200),
    furikaekarikatakamokucd character varying(20),
    furikaekashikatakamokucd character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (furikaeno, meisaicd)
);

-- 原価・固定資産・振替の伝票履歴と明細履歴 (列の並びは伝票・明細と同じ)。
-- 画面は伝票の登録・更新で明細を書いてから伝票を書くので、伝票の insert/update のトリガで insert_r_* が伝票と明細を同じ履歴Noで写す。
-- 削除は画面が <領域>.UpdateSakujoDRireki / UpdateSakujoMRireki で履歴に削除を記録する。
create table dat_rd_genka (rirekino numeric not null, sakujofg character varying(1) not null default '0', like dat_d_genka including defaults, primary key (genkano, rirekino));
create table dat_rm_genka (rirekino numeric not null, sakujofg character varying(1) not null default '0', like dat_m_genka including defaults, primary key (genkano, rirekino, meisaicd));
create table dat_rd_koteishisan (rirekino numeric not null, sakujofg character varying(1) not null default '0', like dat_d_koteishisan including defaults, primary key (koteishisanno, rirekino));
create table dat_rm_koteishisan (rirekino numeric not null, sakujofg character varying(1) not null default '0', like dat_m_koteishisan including defaults, primary key (koteishisanno, rirekino, meisaicd));
create table dat_rd_furikae (rirekino numeric not null, sakujofg character varying(1) not null default '0', like dat_d_furikae including defaults, primary key (furikaeno, rirekino));
create table dat_rm_furikae (rirekino numeric not null, sakujofg character varying(1) not null default '0', like dat_m_furikae including defaults, primary key (furikaeno, rirekino, meisaicd));

create function insert_r_genka() returns trigger as $$
declare
    v_rirekino numeric;
begin
    select coalesce(max(rirekino), 0) + 1 into v_rirekino from dat_rd_genka where genkano = new.genkano;
    insert into dat_rd_genka select v_rirekino, '0', d.* from dat_d_genka d where d.genkano = new.genkano;
    insert into dat_rm_genka select v_rirekino, '0', m.* from dat_m_genka m where m.genkano = new.genkano;
    return new;
end;
$$ language plpgsql;
create trigger insert_r_genka after insert or update on dat_d_genka for each row execute function insert_r_genka();

create function insert_r_koteishisan() returns trigger as $$
declare
    v_rirekino numeric;
begin
    select coalesce(max(rirekino), 0) + 1 into v_rirekino from dat_rd_koteishisan where koteishisanno = new.koteishisanno;
    insert into dat_rd_koteishisan select v_rirekino, '0', d.* from dat_d_koteishisan d where d.koteishisanno = new.koteishisanno;
    insert into dat_rm_koteishisan select v_rirekino, '0', m.* from dat_m_koteishisan m where m.koteishisanno = new.koteishisanno;
    return new;
end;
$$ language plpgsql;
create trigger insert_r_koteishisan after insert or update on dat_d_koteishisan for each row execute function insert_r_koteishisan();

create function insert_r_furikae() returns trigger as $$
declare
    v_rirekino numeric;
begin
    select coalesce(max(rirekino), 0) + 1 into v_rirekino from dat_rd_furikae where furikaeno = new.furikaeno;
    insert into dat_rd_furikae select v_rirekino, '0', d.* from dat_d_furikae d where d.furikaeno = new.furikaeno;
    insert into dat_rm_furikae select v_rirekino, '0', m.* from dat_m_furikae m where m.furikaeno = new.furikaeno;
    return new;
end;
$$ language plpgsql;
create trigger insert_r_furikae after insert or update on dat_d_furikae for each row execute function insert_r_furikae();

-- 原価伝票・固定資産台帳の帳票 (template/ のファイル)
insert into mst_report (kinocd, chohyokb, reportfilemei, sakuseiuserid, koshinuserid) values
('I000000001', '3', 'GenkaDenpyo.xlsx', 'admin', 'admin'),
('L000000011', '22', 'KoteiShisanDaicho.xlsx', 'admin', 'admin');

-- 受払・入金・出金伝票
-- 受払伝票 (受払Noは seq_ukeharaino、明細CDは seq_ukeharaimeisaicd で採番)。在庫の入庫・出庫はすべて受払明細に記録する
create sequence seq_ukeharaino;
create sequence seq_ukeharaimeisaicd;
create table dat_d_ukeharai (
    ukeharaino numeric primary key,
    uriageno numeric not null default 0,
    shiireno numeric not null default 0,
    ukeharaibi date not null,
    projectcd character varying(20),
    biko character varying(200),
    shanaibiko character varying(200),
    tantoshaid character varying(20) not null,
    bushocd character varying(10) not null,
    shoninnichiji timestamp,
    shoninshaid character varying(20),
    hinmokuhenkan numeric not null default 0,
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);
-- 受払明細 (出庫倉庫のみ:出庫、入庫倉庫のみ:入庫、両方:倉庫間移動。未指定の倉庫・ロケーション・ロットは ' ')
create table dat_m_ukeharai (
    ukeharaino numeric not null,
    meisaicd character varying(20) not null,
    gyono numeric not null,
    oyameisaicd character varying(20) not null default ' ',
    meisaikb character varying(2) not null,
    hinmokucd character varying(20),
    hinmokumei character varying(100),
    kikaku character varying(100),
    kataban character varying(100),
    lotno character varying(50) not null default ' ',
    seizobi date,
    shohikigen date,
    suryo numeric,
    tanicd character varying(20),
    zaikotanka numeric,
    zaikokingaku numeric,
    biko character varying(200),
    shanaibiko character varying(200),
    shukkosokocd character varying(20) not null default ' ',
    shukkolocationcd character varying(20) not null default ' ',
    nyukosokocd character varying(20) not null default ' ',
    nyukolocationcd character varying(20) not null default ' ',
    ukeharaikarikatakamokucd character varying(20),
    ukeharaikashikatakamokucd character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (ukeharaino, meisaicd)
);
-- 受払伝票・明細履歴 (トリガー insert_r_ukeharai が伝票の登録・更新のたびに写す。列の並びは元のテーブルと同じにする)
create table dat_rd_ukeharai (
    rirekino numeric not null,
    sakujofg character varying(1) not null default '0',
    like dat_d_ukeharai including defaults,
    primary key (ukeharaino, rirekino)
);
create table dat_rm_ukeharai (
    rirekino numeric not null,
    sakujofg character varying(1) not null default '0',
    like dat_m_ukeharai including defaults,
    primary key (ukeharaino, rirekino, meisaicd)
);

-- 入金伝票 (入金Noは seq_nyukinno、明細CDは seq_nyukinmeisaicd、領収書Noは seq_ryoshushono で採番)
create sequence seq_nyukinno;
create sequence seq_nyukinmeisaicd;
create sequence seq_ryoshushono;
create table dat_d_nyukin (
    nyukinno numeric primary key,
    nyukinbi date not null,
    tokuisakicd character varying(20) not null,
    tokuisakimei character varying(100),
    torihikisakicd character varying(20),
    projectcd character varying(20),
    biko character varying(200),
    shanaibiko character varying(200),
    tantoshaid character varying(20) not null,
    bushocd character varying(10) not null,
    shoninnichiji timestamp,
    shoninshaid character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);
create table dat_m_nyukin (
    nyukinno numeric not null,
    meisaicd character varying(20) not null,
    gyono numeric not null,
    oyameisaicd character varying(20) not null default ' ',
    meisaikb character varying(2) not null,
    kessaikb character varying(10),
    nyukinkb character varying(10),
    nyukinkingaku numeric,
    kazeikb character varying(10),
    shohizeiritsu numeric,
    shohizeigaku numeric,
    kozacd character varying(20),
    tegatabango character varying(50),
    tegatafuridashibasho character varying(100),
    tegatafuridashibi date,
    tegatamankibi date,
    biko character varying(200),
    shanaibiko character varying(200),
    nyukinkarikatakamokucd character varying(20),
    nyukinkashikatakamokucd character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (nyukinno, meisaicd)
);
-- 入金伝票・明細履歴 (トリガー insert_r_nyukin が写す)
create table dat_rd_nyukin (
    rirekino numeric not null,
    sakujofg character varying(1) not null default '0',
    like dat_d_nyukin including defaults,
    primary key (nyukinno, rirekino)
);
create table dat_rm_nyukin (
    rirekino numeric not null,
    sakujofg character varying(1) not null default '0',
    like dat_m_nyukin including defaults,
    primary key (nyukinno, rirekino, meisaicd)
);

-- 出金伝票 (出金Noは seq_shukkinno、明細CDは seq_shukkinmeisaicd で採番)
create sequence seq_shukkinno;
create sequence seq_shukkinmeisaicd;
create table dat_d_shukkin (
    shukkinno numeric primary key,
    shukkinbi date not null,
    shiiresakicd character varying(20) not null,
    shiiresakimei character varying(100),
    torihikisakicd character varying(20),
    projectcd character varying(20),
    biko character varying(200),
    shanaibiko character varying(200),
    tantoshaid character varying(20) not null,
    bushocd character varying(10) not null,
    shoninnichiji timestamp,
    shoninshaid character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);
create table dat_m_shukkin (
    shukkinno numeric not null,
    meisaicd character varying(20) not null,
    gyono numeric not null,
    oyameisaicd character varying(20) not null default ' ',
    meisaikb character varying(2) not null,
    kessaikb character varying(10),
    shukkinkb character varying(10),
    shukkinkingaku numeric,
    kazeikb character varying(10),
    shohizeiritsu numeric,
    shohizeigaku numeric,
    kozacd character varying(20),
    tegatabango character varying(50),
    tegatafuridashibasho character varying(100),
    tegatafuridashibi date,
    tegatamankibi date,
    biko character varying(200),
    shanaibiko character varying(200),
    shukkinkarikatakamokucd character varying(20),
    shukkinkashikatakamokucd character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (shukkinno, meisaicd)
);
-- 出金伝票・明細履歴 (トリガー insert_r_shukkin が写す)
create table dat_rd_shukkin (
    rirekino numeric not null,
    sakujofg character varying(1) not null default '0',
    like dat_d_shukkin including defaults,
    primary key (shukkinno, rirekino)
);
create table dat_rm_shukkin (
    rirekino numeric not null,
    sakujofg character varying(1) not null default '0',
    like dat_m_shukkin including defaults,
    primary key (shukkinno, rirekino, meisaicd)
);

-- 入金入力の領収書、出金入力の支払書 (template/ のファイル)
insert into mst_report (kinocd, chohyokb, reportfilemei, sakuseiuserid, koshinuserid) values
('G000000001', '11', 'Ryoshusho.xlsx', 'admin', 'admin'),
('H000000001', '2', 'Shiharaisho.xlsx', 'admin', 'admin');

-- 一括処理 (受注・発注・仕入・売上・在庫)
-- 原価計画 (見積明細ごとの仕入の計画。発注一括原価計画 C000000008 の FormGenkaKeikaku で登録し、発注を作った行には発注Noが入る)
create table dat_m_genkakeikaku (
    mitsumorino numeric not null,
    oyameisaicd character varying(20) not null,
    genkakeikakugyono numeric not null,
    meisaikb character varying(2) not null,
    shiiresakicd character varying(20),
    hinmokucd character varying(20),
    hinmokumei character varying(100),
    nisugatacd character varying(20),
    suryo numeric,
    tanicd character varying(20),
    genkatanka numeric,
    kakeritsu numeric,
    mitsumoritanka numeric,
    biko character varying(200),
    shanaibiko character varying(200),
    karikatakamokucd character varying(20),
    kashikatakamokucd character varying(20),
    hatchuno numeric,
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (mitsumorino, oyameisaicd, genkakeikakugyono)
);

-- 請求・支払・会計
-- 請求 (請求Noは seq_seikyuno。請求区分 1:締請求 (insertseikyu) 2:前受請求。明細は請求に含めた伝票: U:売上 N:入金 J:受注)
create sequence seq_seikyuno;
create table dat_d_seikyu (
    seikyuno numeric primary key,
    seikyukb character varying(1) not null default '1',
    seikyushimebi date not null,
    tokuisakicd character varying(20) not null,
    tokuisakimei character varying(100),
    zenkaiseikyugaku numeric not null default 0,
    nyukingaku numeric not null default 0,
    kurikoshigaku numeric not null default 0,
    uriagegaku numeric not null default 0,
    shohizeigaku numeric not null default 0,
    konkaiseikyugaku numeric not null default 0,
    nyukinyoteibi date,
    keshikomigaku numeric not null default 0,
    biko character varying(200),
    shanaibiko character varying(200),
    shoninnichiji timestamp,
    shoninshaid character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);
create table dat_m_seikyu (
    seikyuno numeric not null,
    gyono numeric not null,
    denpyokb character varying(1) not null,
    denpyono numeric not null,
    denpyobi date,
    kingaku numeric not null default 0,
    shohizeigaku numeric not null default 0,
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (seikyuno, gyono)
);
-- 請求・明細履歴 (insert_r_seikyu が作成のたびに写す。列の並びはもとの表と同じにする)
create table dat_rd_seikyu (rirekino numeric not null, sakujofg character varying(1) not null default '0', like dat_d_seikyu including defaults, primary key (seikyuno, rirekino));
create table dat_rm_seikyu (rirekino numeric not null, sakujofg character varying(1) not null default '0', like dat_m_seikyu including defaults, primary key (seikyuno, rirekino, gyono));
-- 入金消込 (入金を請求に充てた額)
create table dat_nyukinkeshikomi (
    nyukinno numeric not null,
    seikyuno numeric not null,
    keshikomigaku numeric not null,
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (nyukinno, seikyuno)
);

-- 支払 (支払Noは seq_shiharaino。insertshiharai が作り、含めた仕入伝票に支払締日・支払Noを入れる。明細 S:仕入 K:出金)
create sequence seq_shiharaino;
create table dat_d_shiharai (
    shiharaino numeric primary key,
    shiharaishimebi date not null,
    shiiresakicd character varying(20) not null,
    shiiresakimei character varying(100),
    zenkaishiharaigaku numeric not null default 0,
    shukkingaku numeric not null default 0,
    kurikoshigaku numeric not null default 0,
    shiiregaku numeric not null default 0,
    shohizeigaku numeric not null default 0,
    konkaishiharaigaku numeric not null default 0,
    shiharaiyoteibi date,
    keshikomigaku numeric not null default 0,
    biko character varying(200),
    shanaibiko character varying(200),
    shoninnichiji timestamp,
    shoninshaid character varying(20),
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now()
);
create table dat_m_shiharai (
    shiharaino numeric not null,
    gyono numeric not null,
    denpyokb character varying(1) not null,
    denpyono numeric not null,
    denpyobi date,
    kingaku numeric not null default 0,
    shohizeigaku numeric not null default 0,
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (shiharaino, gyono)
);
-- 出金消込 (出金を支払に充てた額)
create table dat_shukkinkeshikomi (
    shukkinno numeric not null,
    shiharaino numeric not null,
    keshikomigaku numeric not null,
    sakuseiuserid character varying(20),
    sakuseinichiji timestamp default now(),
    koshinuserid character varying(20),
    koshinnichiji timestamp default now(),
    primary key (shukkinno, shiharaino)
);

-- 帳票 (販売・在庫)
-- ピッキングリストと発注書の帳票 (帳票出力画面の印刷。template/ のファイル)
insert into mst_report (kinocd, chohyokb, reportfilemei, sakuseiuserid, koshinuserid) values
('B000000003', '7', 'PickingList.xlsx', 'admin', 'admin'),
('B000000004', '7', 'PickingListTotal.xlsx', 'admin', 'admin'),
('C000000005', '14', 'Hatchusho.xlsx', 'admin', 'admin');

-- 一括処理 (仕入・売上・在庫)

-- 帳票 (会計)
-- 仕訳 (伝票の明細ごとの借方・貸方科目と金額: 売上・仕入・入金・出金・受払・原価・振替。固定資産の明細は科目を持たない)。会計の締処理と会計の帳票が読む
create view view_shiwake as
select '売上'::character varying(10) as denpyokb, d.uriageno as denpyono, m.gyono, d.uriagebi as denpyobi,
       m.uriagekarikatakamokucd as karikatakamokucd, m.uriagekashikatakamokucd as kashikatakamokucd,
       coalesce(m.kingaku, 0) + coalesce(m.shohizeigaku, 0) as kingaku,
       d.tokuisakicd as torihikisakicd, coalesce(d.tokuisakimei, t.tokuisakimei) as torihikisakimei, coalesce(m.hinmokumei, m.biko) as tekiyo
from dat_d_uriage d join dat_m_uriage m on m.uriageno = d.uriageno left join mst_tokuisaki t on t.tokuisakicd = d.tokuisakicd
union all
select '仕入', d.shiireno, m.gyono, d.shiirebi, m.shiirekarikatakamokucd, m.shiirekashikatakamokucd, coalesce(m.kingaku, 0) + coalesce(m.shohizeigaku, 0),
       d.shiiresakicd, s.shiiresakimei, coalesce(m.hinmokumei, m.biko)
from dat_d_shiire d join dat_m_shiire m on m.shiireno = d.shiireno left join mst_shiiresaki s on s.shiiresakicd = d.shiiresakicd
union all
select '入金', d.nyukinno, m.gyono, d.nyukinbi, m.nyukinkarikatakamokucd, m.nyukinkashikatakamokucd, coalesce(m.nyukinkingaku, 0),
       d.tokuisakicd, coalesce(d.tokuisakimei, t.tokuisakimei), coalesce(m.biko, d.biko)
from dat_d_nyukin d join dat_m_nyukin m on m.nyukinno = d.nyukinno left join mst_tokuisaki t on t.tokuisakicd = d.tokuisakicd
union all
select '出金', d.shukkinno, m.gyono, d.shukkinbi, m.shukkinkarikatakamokucd, m.shukkinkashikatakamokucd, coalesce(m.shukkinkingaku, 0),
       d.shiiresakicd, coalesce(d.shiiresakimei, s.shiiresakimei), coalesce(m.biko, d.biko)
from dat_d_shukkin d join dat_m_shukkin m on m.shukkinno = d.shukkinno left join mst_shiiresaki s on s.shiiresakicd = d.shiiresakicd
union all
select '受払', d.ukeharaino, m.gyono, d.ukeharaibi, m.ukeharaikarikatakamokucd, m.ukeharaikashikatakamokucd, coalesce(m.zaikokingaku, m.suryo * m.zaikotanka, 0),
       null, null, coalesce(m.hinmokumei, m.biko)
from dat_d_ukeharai d join dat_m_ukeharai m on m.ukeharaino = d.ukeharaino
union all
select '原価', d.genkano, m.gyono, d.keijobi, m.genkakarikatakamokucd, m.genkakashikatakamokucd, coalesce(m.kingaku, 0), null, null, coalesce(m.hinmokumei, m.biko, d.biko)
from dat_d_genka d join dat_m_genka m on m.genkano = d.genkano
union all
select '振替', d.furikaeno, m.gyono, d.hasseibi, m.furikaekarikatakamokucd, m.furikaekashikatakamokucd, coalesce(m.furikaekingaku, 0), null, null, coalesce(m.biko, d.biko)
from dat_d_furikae d join dat_m_furikae m on m.furikaeno = d.furikaeno;

-- 勘定科目ごとの仕訳 (仕訳の借方・貸方を科目の行に分け、相手科目を付ける。科目の無い側は除く)
create view view_kanjo as
select karikatakamokucd as kamokucd, kashikatakamokucd as aitekamokucd, kingaku as karikatagaku, 0::numeric as kashikatagaku, 1 as taishakukb,
       denpyokb, denpyono, gyono, denpyobi, torihikisakicd, torihikisakimei, tekiyo
from view_shiwake where coalesce(trim(karikatakamokucd), '') <> ''
union all
select kashikatakamokucd, karikatakamokucd, 0, kingaku, 2, denpyokb, denpyono, gyono, denpyobi, torihikisakicd, torihikisakimei, tekiyo
from view_shiwake where coalesce(trim(kashikatakamokucd), '') <> '';

-- 勘定科目ごとの期首 p_kishubi から期間 p_fr ～ p_to の前残・借方・貸方・残高 (借方 - 貸方)。
-- 資産・負債・純資産の科目は期首より前からの累計、収益・費用の科目は期首からの累計。期首より前の損益は科目cd ' ' の前期繰越損益 (純資産)
create or replace function getkamokuzandaka(p_fr date, p_to date, p_kishubi date)
returns table (kamokucd character varying, kamokumei character varying, kamokubunruicd character varying, hyojijun numeric,
               zenzan numeric, karikatagaku numeric, kashikatagaku numeric, zandaka numeric)
language sql stable as $$
    select k.kamokucd, coalesce(km.kamokumei, k.kamokucd)::character varying, coalesce(km.kamokubunruicd, '')::character varying, km.hyojijun,
           sum(case when k.denpyobi < p_fr then k.karikatagaku - k.kashikatagaku else 0 end),
           sum(case when k.denpyobi >= p_fr then k.karikatagaku else 0 end),
           sum(case when k.denpyobi >= p_fr then k.kashikatagaku else 0 end),
           sum(k.karikatagaku - k.kashikatagaku)
    from view_kanjo k left join mst_kamoku km on km.kamokucd = k.kamokucd
    where k.denpyobi <= p_to and (k.denpyobi >= p_kishubi or coalesce(km.kamokubunruicd, '') not in ('4', '5'))
    group by k.kamokucd, km.kamokumei, km.kamokubunruicd, km.hyojijun
    union all
    select ' ', '前期繰越損益', '3', 0, sum(k.karikatagaku - k.kashikatagaku), 0, 0, sum(k.karikatagaku - k.kashikatagaku)
    from view_kanjo k join mst_kamoku km on km.kamokucd = k.kamokucd
    where k.denpyobi < p_kishubi and km.kamokubunruicd in ('4', '5')
    having count(*) > 0
$$;
