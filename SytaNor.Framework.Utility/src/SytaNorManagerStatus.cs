namespace SytaNor.Framework.Utility
{
    /// <summary>
    /// State shared by the program's windows: which application runs, debug mode, what the main
    /// window is doing, the contacts search mode and the recipients' sort order.
    /// </summary>
    public static class SytaNorManagerStatus
    {
        public enum SytaNorApplications
        {
            WinApplication
        }

        /// <summary>
        /// Names that the windows give to one state share one value. Free, Idle, IDLE, Ready, OK,
        /// STATUS_OK, Normal and Undefined are the main window at rest, the only state in which a
        /// search starts (Enterprise.cs tests Free after a list, a folder or a search is shown);
        /// Speditions is the main window's name for Sending.
        /// </summary>
        public enum CurrentStatus
        {
            Free = 0,
            Idle = Free,
            IDLE = Free,
            Ready = Free,
            OK = Free,
            STATUS_OK = Free,
            Normal = Free,
            Undefined = Free,
            Sending,
            Speditions = Sending,
            Busy,
            Loading,
            Upgrading,
            STATUS_WAIT,
            STATUS_UPGRADE_TABLE,
            Contatti,
            Found = Contatti,
            RecipientsSort,
            Table,
            Local,
            Enterprise,
            EnterpriseIsReceiving,
            AskForClicks,
            Disconnected,
            FAXING,
            EnqueueingOrSendingInProgress,
            EnqueueingOrSendingEnded,
            BookOperationCompleted
        }

        public enum CurrentSearchMode
        {
            Standard = 0,
            STD_MODE = Standard,
            Advanced = 1,
            ADV_MODE = Advanced
        }

        public enum RecipientSortMode
        {
            Ascending,
            Descending
        }

        public static SytaNorApplications CurrentApplication;
        public static bool DebugMode;
        public static CurrentStatus EnterpriseStatus;
        public static CurrentSearchMode SytanorContactsSearchMode;
        public static RecipientSortMode SortMode;
    }
}
