/*
 * Wraps a property edit on a similar-characters object. On success it logs the property name with
 * the old and new values; on failure it logs the same values plus the exception message, then
 * rethrows.
 */
using Welletec.Polynom.Wrapper.EventLogRecords.Extensions.Model;
using Welletec.Polynom.Wrapper.Storage.Extensions.Model.SimilarCharacters;

namespace Welletec.Polynom.Wrapper.FullMdm.EventLog;

public class SimilarCharactersLogger
{
	private readonly EventLogger _logger;

	public SimilarCharactersLogger(EventLogger logger)
	{
		_logger = logger;
	}

	public void LogPropertyEditing<T>(Action<ISimilarCharacters, T, T> propertyEditingAction, ISimilarCharacters similarCharacters,
		string displayPropertyName, T oldValue, T newValue)
	{
		try
		{
			propertyEditingAction.Invoke(similarCharacters, oldValue, newValue);

			// No object name is recorded, so the array holds only the property name and the two
			// values, and a null value stays a null entry.
			_logger.AddEventRecord(EventKind.SimilarCharactersPropertyEdited,
				new[] { displayPropertyName, oldValue?.ToString(), newValue?.ToString() }, similarCharacters.ObjectId,
				similarCharacters.TypeId, Guid.Empty);
		}
		catch (Exception e)
		{
			_logger.AddErrorRecord(EventKind.SimilarCharactersPropertyNotEdited,
				[displayPropertyName, oldValue?.ToString(), newValue?.ToString(), e.Message],
				similarCharacters.ObjectId, similarCharacters.TypeId, Guid.Empty);

			throw;
		}
	}
}
