/*
 * Implements IObjectSpaceLogger by forwarding session start, session close and exclusive-state
 * changes to EventLogger. For exclusive-state changes it also passes the current user's display
 * name.
 */
using Welletec.Polynom.Engine.Concurrency.Session;
using Welletec.Polynom.Wrapper.Properties.Extensions.Model;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog;

public class SessionLogger : IObjectSpaceLogger
{
	private readonly EventLogger _eventLogger;
	private readonly IPropertiesModelRegistry _propertiesModelRegistry;

	public SessionLogger(EventLogger eventLogger, IPropertiesModelRegistry propertiesModelRegistry)
	{
		_eventLogger = eventLogger;
		_propertiesModelRegistry = propertiesModelRegistry;
	}

	public void LogSessionClosing()
	{
		_eventLogger.LogSessionClosing();
	}

	public void LogSetExclusiveStateTrue(Action action)
	{
		// The display name is reached through null-conditional steps, and any missing link yields
		// the literal "<Null>". It is read when this method is called, before EventLogger receives
		// the action.
		_eventLogger.LogSetExclusiveStateTrue(action, _propertiesModelRegistry.SecurityModelRegistry?.SecurityManager?.CurrentUser?.DisplayName ?? "<Null>");
	}

	public void LogSetExclusiveStateFalse(Action action)
	{
		_eventLogger.LogSetExclusiveStateFalse(action, _propertiesModelRegistry.SecurityModelRegistry?.SecurityManager?.CurrentUser?.DisplayName ?? "<Null>");
	}

	public void LogSessionBeginning(string moduleName, string machineName)
	{
		_eventLogger.LogSessionBeginning(moduleName, machineName);
	}
}
