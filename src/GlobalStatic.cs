namespace GlobalParams
{
    /// <summary>
    /// 全域共用參數
    /// </summary>
    public static class GlobalStatic
    {
        /// <summary>
        /// 程式執行檔路徑
        /// </summary>
        public static string AppStartFile;

        /// <summary>
        /// ApplicationData 資料夾
        /// </summary>
        public static string AppData;
    }
}
