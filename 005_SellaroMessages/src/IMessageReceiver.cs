namespace Sellaro.Messages
{
    /// <summary>
    /// Marks an object that registers itself and binds message handlers through the extensions in
    /// <see cref="Extentions"/>.
    /// </summary>
    public interface IMessageReceiver
    {
    }
}
