namespace SytaNor.Clients.CommonForms {
    /// <summary>
    /// Pages are numbered explicitly and consecutively from 0 through 5, in declaration order.
    /// </summary>
    internal enum CurrentWizardPages {
        Welcome = 0,
        IsRegistered = 1,
        CheckAccount = 2,
        NewAccount = 3,
        ActivationCode = 4,
        Finish = 5,
    }
}
