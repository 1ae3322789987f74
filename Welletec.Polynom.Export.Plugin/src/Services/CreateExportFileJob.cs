/*
 * Runs one export as a worker job. The exchange file writer saves the selection into a
 * session-specific temporary subfolder beside the requested file. The storage service then moves
 * the result up into the requested folder and deletes the temporary folder. Any exception,
 * including cancellation, deletes the temporary folder and is rethrown, and Result keeps whatever
 * Save returned.
 */
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;
using Welletec.Polynom.ExchangeFileExport;
using Welletec.Polynom.ExchangeFileExport.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using ApiObjectIdentifier = Welletec.Polynom.Wrapper.FullMdm.Classes.ApiObjectIdentifier;

namespace Welletec.Polynom.Export.Services;

/// <summary>
/// Job creating export file
/// </summary>
public class CreateExportFileJob : Web.Api.Plugins.Kernel.Worker.Job
{
    #region Private
    private readonly ISession _session;
    /// <summary>
    /// Passed by ref to Save, so a list that Save assigns replaces this field.
    /// </summary>
    private List<ApiObjectIdentifier> _selectionIdentifiers;

    private string _savefileName;
    private bool _isExportingLinkedElements;
    private ExportFileStorage _exportFileStorage;
    #endregion

    /// <summary>
    /// Result of job creating export file
    /// </summary>
    public bool Result { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="session"></param>
    /// <param name="selection"></param>
    /// <param name="savefileName"></param>
    /// <param name="isExportingLinkedElements"></param>
    /// <param name="exportFileStorage"></param>
    /// <exception cref="ArgumentNullException"></exception>
    public CreateExportFileJob(ISession session, ref List<ApiObjectIdentifier> selection, string savefileName, bool isExportingLinkedElements, ExportFileStorage exportFileStorage)
    {
        // Only the session is checked; the other arguments are stored as given.
        _session = session ?? throw new ArgumentNullException(nameof(session));
        _selectionIdentifiers = selection;
        _savefileName = savefileName;
        _isExportingLinkedElements = isExportingLinkedElements;
        _exportFileStorage = exportFileStorage;
    }

    protected override void JobAction(CancellationToken token)
    {
        token.ThrowIfCancellationRequested();

        // Cancelling the job token calls the controller's cancel method until the registration
        // below is disposed when the method exits.
        ProgressController progress = new();
        using CancellationTokenRegistration register = token.Register(progress.CancelMethod);

        // Example: save file /exp/Out.xml and session id S give /exp/Temporary_S/Out.xml.
        string temporaryPath = Path.Combine(Path.GetDirectoryName(_savefileName)!, "Temporary_" + _session.Id, Path.GetFileName(_savefileName));
        Directory.CreateDirectory(Path.GetDirectoryName(temporaryPath)!);

        try
        {
            ExchangeFileExport.ExchangeFileExport exportWriter = new(_session);

            Result = exportWriter.Save(ref _selectionIdentifiers, temporaryPath, progress, _isExportingLinkedElements);

            // Checked after Save so that a cancelled export is never moved into view; the catch
            // removes it instead.
            token.ThrowIfCancellationRequested();
            _exportFileStorage.MoveUpOneLevel(temporaryPath);
            _exportFileStorage.DeleteFolder(Path.GetDirectoryName(temporaryPath));
        }
        catch (Exception)
        {
            _exportFileStorage.DeleteFolder(Path.GetDirectoryName(temporaryPath));
            throw;
        }
    }

    public override void Dispose()
    {
    }
}
