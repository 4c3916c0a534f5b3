using Core.Systems;

namespace Core.UI
{
    public static class SceneManager
    {
        static InteractiveSystem shown;

        /// <summary>
        /// Shows the scene and hides the one shown before.
        /// </summary>
        public static void SetScene(InteractiveSystem scene)
        {
            if (shown && shown != scene)
            {
                shown.gameObject.SetActive(false);
            }
            shown = scene;
            scene.gameObject.SetActive(true);
        }
    }
}
