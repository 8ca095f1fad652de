/*
 * Fetches UI text by name from the embedded SmartCoalApplication.Resources.Strings resource set,
 * using ResourceManager's culture fallback; unknown names give null.
 */
using System.Resources;

namespace SmartCoalApplication.Resources
{
    /// <summary>
    /// 界面文字资源
    /// </summary>
    public static class PdnResources
    {
        private static readonly ResourceManager resources =
            new ResourceManager("SmartCoalApplication.Resources.Strings", typeof(PdnResources).Assembly);

        /// <summary>
        /// 按名称取文字
        /// </summary>
        public static string GetString(string name) => resources.GetString(name);
    }
}
