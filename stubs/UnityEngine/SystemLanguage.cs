// Stand-in for UnityEngine.SystemLanguage (Unity engine): the languages this game's scripts tell apart.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        English,
        Russian,
        Unknown
    }
}
