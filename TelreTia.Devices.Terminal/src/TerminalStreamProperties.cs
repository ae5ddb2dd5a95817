namespace TelreTia.Devices
{
    /// <summary>
    /// Zone Hodnot a Atributu
    /// </summary>
    public enum TerminalStreamProperties
    {
        #region Zone Hodnot
        /// <summary>
        /// Odkaz na celou plochu displeje
        /// </summary>
        Terminal_Area,
        /// <summary>
        /// Odkaz na plochu obsahujici zobrazovanou hlasku
        /// </summary>
        Display_Area,
        /// <summary>
        /// Odkaz na plochu obsahující chybovou hlášku tiskárny
        /// </summary>
        Print_Error_Area,
        /// <summary>
        /// Odkaz na plochu obsahující nastavení tiskárny
        /// </summary>
        Print_Control,
        /// <summary>
        /// Odkaz na plochu obsahující nastavení kopie tiskárny
        /// </summary>                    
        Print_Control_Copy,
        /// <summary>
        /// Odkaz na plochu obsahující text printu pro tiskárnu
        /// </summary>                    
        Receipt_Area,
        /// <summary>
        /// Odkaz na plochu obsahující hodnotu vysledne vahy
        /// </summary>                    
        Weight_Area,
        #endregion
        #region Zone Atributu
        /// <summary>
        /// Attribute members follow the seven area members, so RST has the value 7 and the rest
        /// count up from there. Adding an area member above would shift every attribute value by
        /// one.
        /// </summary>
        RST,
        ESC,
        ETX,
        CR,
        LF,
        FF,
        BS,
        ALPHA,
        F1,
        F2,
        QueryCursorPosition,
        CursorPositioning,
        CurrentCharacter,
        GoToHome,
        KeyboardAlphanumeric,
        KeyboardNumeric,
        KeyboardLock,
        KeyboardUnlock,
        CardReaderLock,
        CardReaderUnlock,
        Reset,
        ResetPrinter,
        ReceiptClear,
        ReceiptCopy,
        ReceiptPrint,
        ReceiptPrintTest,
        WeightDisplay,
        PrinterError,
        PrinterBusy,
        UseCardReader,
        PrintInterval,
        /// <summary>
        /// DefaultSerialParameters, DefaultTCPParameters and DefaultCommunication sit in the same
        /// enum as the control characters. They take the last three values, 38 to 40.
        /// </summary>
        DefaultSerialParameters,
        DefaultTCPParameters,
        DefaultCommunication
        #endregion
    }
}
