/// <summary>
/// Parameterless void callback type that carries no transaction data at all.
/// </summary>
public delegate void PurchaseCanceled();
