using System;

namespace CALLEMEX
{
    /// <summary>
    /// マスタ画面のカラム情報(グリッド列名をキーにした辞書の値)
    /// </summary>
    public class ColMapping
    {
        /// <summary>DBのフィールド名</summary>
        public string FieldName { get; set; }

        /// <summary>必須入力</summary>
        public bool IsMust { get; set; }

        /// <summary>主キー(既存行では変更不可、新規行は重複チェック)</summary>
        public bool Pkey { get; set; }

        /// <summary>入力可能な最大文字数(0は制限なし)</summary>
        public int Width { get; set; }

        /// <summary>列の読取専用</summary>
        public bool ColumnReadOnly { get; set; }

        /// <summary>未入力(null)のときDBに渡す値</summary>
        public object NullValue { get; set; }

        /// <summary>選択処理(F3キー・ダブルクリックで実行)</summary>
        public Action SelectAction { get; set; }
    }
}
