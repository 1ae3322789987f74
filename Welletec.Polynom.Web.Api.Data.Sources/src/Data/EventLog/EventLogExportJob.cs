/*
 * Runs as a background job that builds the event log XML with EventLogExporter, saves it to
 * SavePath and then waits until the file appears on disk.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.Web.Api.Plugins.Kernel.Worker;

namespace Welletec.Polynom.Web.Api.Data.Sources.Data.EventLog;

public class EventLogExportJob : Job
{
    private ISession Session { get; }
    private IEventLogTree EventLogTree { get; }
    private string SavePath { get; }

    public EventLogExportJob(ISession session, IEventLogTree apiEventLogTree, string savePath)
    {
        Session = session;
        EventLogTree = apiEventLogTree;
        SavePath = savePath;
    }

    protected override void JobAction(CancellationToken token)
    {
        EventLogExporter exporter = new EventLogExporter(EventLogTree);
        exporter.Start(token);
        
        exporter.Document.Save(SavePath);
        
        // Polls in steps of up to 500 ms; the wait handle shortens a step only after the token has
        // been cancelled.
        while (!File.Exists(SavePath))
        {
            token.WaitHandle.WaitOne(500);
        }
        
    }

    public override void Dispose()
    { }
}
