namespace WelbeVel.Billing
{
	/// <summary>
	/// A store product.
	/// </summary>
	public interface IIAPItem
	{
		string ID { get; }
	}
}
