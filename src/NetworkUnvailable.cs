/// <summary>
/// Parameterless void callback type; any matching method can be attached to it.
/// </summary>
public delegate void NetworkUnvailable();
