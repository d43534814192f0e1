namespace OnLineLive.XML
{
    /// <summary>チャンネル情報の状態情報</summary>
    public enum channelState
    {
        /// <summary>未</summary>
        ok,
        /// <summary>削</summary>
        delete,
        /// <summary>エラー</summary>
        error,
        /// <summary>視聴区域外</summary>
        insite,
        /// <summary>プライベート</summary>
        locked
    }

    /// <summary>画面の色設定を指定する．</summary>
    public enum setupColor
    {
        /// <summary>フレームバックカラー</summary>
        frameBackColor,
        /// <summary>ボディーバックカラー</summary>
        bodyBackColor,
        /// <summary>管理者モードの時の背景色</summary>
        Admin
    }
}
