/// <summary>
/// Parameterless void callback type, with the same shape as PurchaseCanceled and NetworkUnvailable.
/// </summary>
public delegate void PurchasesDisabled();
