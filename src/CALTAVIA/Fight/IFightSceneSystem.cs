namespace CALTAVIA.Fight
{
    /// <summary>
    /// Loads and unloads a stage's scene and switches its lighting.
    /// </summary>
    public interface IFightSceneSystem
    {
        void LoadMainScene(Stage stage);
        void UnloadAll();
        void SetCurSceneLightData(int index, float tweenTime);
    }
}
