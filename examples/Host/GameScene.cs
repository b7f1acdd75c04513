using UnityEngine;

/// <summary>
/// The scene Unity would load: an object "Game" with the run, the sound, font, input and pooling managers,
/// and its children "MenuSys" (the menus and HUD) and "Player". Missing art is blank; the gran models are
/// blank models, each a SkinnedMeshRenderer holding a blank Material.
/// </summary>
public static class GameScene
{
    public static MenuSys Build()
    {
        MenuSys menu = null;
        Engine.LoadScene(() =>
        {
            GameObject game = new GameObject("Game");
            game.AddComponent<csTempleRun>();
            game.AddComponent<AudioManager>();
            game.AddComponent<AVFontManager>();
            game.AddComponent<InputManager>();
            game.AddComponent<PoolingManager>();

            GameObject menuObject = new GameObject("MenuSys");
            menuObject.transform.parent = game.transform;
            menu = menuObject.AddComponent<MenuSys>();

            GameObject player = new GameObject("Player");
            player.transform.parent = game.transform;
            player.AddComponent<GamePlayer>();
        });
        foreach (GameObject gran in menu.Characters.Grans)
        {
            gran.AddComponent<SkinnedMeshRenderer>().material = new Material { name = gran.name };
        }
        return menu;
    }
}
