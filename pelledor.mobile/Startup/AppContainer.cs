/*
 * Keeps the Autofac container in one static, settable property shared across the app.
 */
using Autofac;

namespace pelledor.mobile.Startup
{
	public static class AppContainer
	{
		public static IContainer Container { get; set; }
	}
}
