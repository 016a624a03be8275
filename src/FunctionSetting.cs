/// <summary>
/// The operator's settings: the denominations offered and the double-up limit in cents.
/// </summary>
public interface IFunctionSetting {
	double[] Denom { get;set; }
	int MaxDoubleUpCentLimit { get;set; }
}

public class FunctionSetting : IFunctionSetting {
	public double[] Denom { get;set; } = { 0.01, 0.02, 0.05, 0.1, 0.25, 0.5, 1 };
	public int MaxDoubleUpCentLimit { get;set; } = 500;
}
