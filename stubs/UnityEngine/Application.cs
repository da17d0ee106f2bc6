// Stand-in for UnityEngine.Application (Unity engine): the language the host says the player's system
// uses (English unless set).
namespace UnityEngine
{
    public static class Application
    {
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
    }
}
