/*
 * Holds two collections, measure entities and measure units, each created when the container is
 * built so neither starts null.
 */
namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Interfaces;

public class MeasureEntityContainer : IMeasureEntityContainer
{
    #region Public Properties

    public IAbleMeasureEntities MeasureEntities { get; set; } = new AbleMeasureEntities();

    public IAbleMeasureUnits MeasureUnits { get; set; } = new AbleMeasureUnits();

    #endregion Public Properties
}
