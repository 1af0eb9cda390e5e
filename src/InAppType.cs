/// <summary>
/// The kind of in-app item a store item stands for.
/// </summary>
public enum InAppType {
}
