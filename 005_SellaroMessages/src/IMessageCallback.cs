namespace Sellaro.Messages
{
    /// <summary>
    /// Marks an object that adds dispatcher callbacks through the extensions in
    /// <see cref="Extentions"/>.
    /// </summary>
    public interface IMessageCallback
    {
    }
}
