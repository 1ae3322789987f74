// Stand-in for the catalogue engine: a session that reads only the measurement data of a storage. Not the real engine.
using System.Text.Json;
using Welletec.Polynom.Wrapper.Common.Extensions.Model;
using Welletec.Polynom.Wrapper.FullMdm.Interfaces;

namespace Welletec.Polynom.Api
{
    /// <summary>
    /// The measure entities and units of a session opened for no user; closing it closes that session.
    /// </summary>
    internal class MeasurementSession : IMeasurementSession
    {
        private readonly ISession _session;

        public MeasurementSession(ISession session)
        {
            _session = session;
        }

        public IModelCollection<IMeasureEntity> AllMeasureEntities => _session.Objects.AllMeasureEntities;

        public T GetByCode<T>(string code) where T : class, ICodeableApiObject
        {
            return typeof(T) == typeof(IMeasureEntity) || typeof(T) == typeof(IMeasureUnit) ? _session.Objects.GetByCode<T>(code) : null;
        }

        /// <summary>
        /// The measure entities with their units.
        /// </summary>
        public string ToJson()
        {
            return JsonSerializer.Serialize(AllMeasureEntities.Select(entity => new
            {
                entity.Id,
                entity.Code,
                entity.Name,
                entity.Description,
                BasicUnit = entity.BasicUnit?.Code,
                Units = entity.Units.Select(unit => new
                {
                    unit.Id,
                    unit.Code,
                    unit.Name,
                    unit.Designation,
                    unit.FromBasicFactor,
                    unit.FromBasicOffset
                })
            }));
        }

        public void Close()
        {
            _session.Close();
        }

        public event EventHandler Closed
        {
            add => _session.Closed += value;
            remove => _session.Closed -= value;
        }

        public event EventHandler Faulted
        {
            add => _session.Faulted += value;
            remove => _session.Faulted -= value;
        }
    }
}
