namespace Welletec.Polynom.Wrapper.FullMdm.Classes;

internal sealed partial class RabbitMqConfiguration
{
    /// <summary>
    /// Whether the broker answers with the settings of this configuration; the wrapped
    /// configuration tries the connection.
    /// </summary>
    public bool CheckConnection() => WrapperRabbitMqConfiguration.CheckConnection();
}
