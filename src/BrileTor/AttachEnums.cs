/*
 * Declares language and attach-mode choices as plain enumerations.
 */
namespace BrileTor
{
    public enum AttachLanguage
    {
        English,
        Korean,
        Japanese,
    };

    public enum AttachType
    {
        AttachLimit,
        AttachAll,
        AttachAsk,
    };
}
