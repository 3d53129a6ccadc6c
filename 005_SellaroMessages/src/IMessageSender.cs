namespace Sellaro.Messages
{
    /// <summary>
    /// Marks an object that sends messages through the extensions in <see cref="Extentions"/>.
    /// </summary>
    public interface IMessageSender
    {
    }
}
