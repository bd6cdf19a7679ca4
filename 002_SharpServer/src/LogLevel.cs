/*
 * Three logging severities in the order Debug, Warning, Error, with implicit values 0, 1 and 2.
 */
namespace SharpServer
{
	public enum LogLevel
	{
		Debug,
		Warning,
		Error,
	}
}
