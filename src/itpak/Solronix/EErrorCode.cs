namespace itpak.Solronix
{
    /// <summary>
    /// 機器通信の結果コード (ComPortManage.ParseRecvData / ErrorCheck and the setters built on them)
    /// </summary>
    public enum EErrorCode
    {
        // 正常終了
        Success = 0,                // ComStatusCode.RET_OK

        // Error replies ("91" + digit) come back from ErrorCheck as the digit itself; the callers
        // turn a code in ErrorFlgSt00..ErrorFlgSt09 into ComStatusCode.RET_91x by negating it.
        ErrorFlgSt00 = 0,
        ErrorFlgSt09 = 9,

        // 受信エラー(NACK): the command is not supported by the device
        FwErrNack = -111,           // ComStatusCode.RET_ERR_RECVED_NACK

        // 設定エラー: the device answered a setting with another value than the one sent
        FwErrItnKeyInvalidVal = -124, // ComStatusCode.RET_ERR_SETTING
    }
}
