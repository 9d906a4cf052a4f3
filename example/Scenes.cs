using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
	/// <summary>
	/// Builds the scenes the game loads, in code, with the fields the inspector would set. Art is left
	/// out. "Menus" is the main menu; "LoadingScene" is the gameplay (GameScene.cs).
	/// </summary>
	public static partial class Scenes
	{
		/// <summary>
		/// The screens of the current scene, which show prints.
		/// </summary>
		public static readonly List<GameObject> Screens = new List<GameObject>();

		public static void Register()
		{
			Engine.RegisterScene("Menus", () => { Screens.Clear(); BuildMenus(); });
			Engine.RegisterScene("LoadingScene", () => { Screens.Clear(); BuildGame(); });
		}

		static void BuildMenus()
		{
			// The ad manager comes first so that the menu finds its ad loaded.
			Obj("TapdaqManager").AddComponent<TapdaqManager>();
			GameObject menu = Obj("MainMenu");
			MainMenu main = menu.AddComponent<MainMenu>();
			main.SigIn_Btn = Obj("SignInButton", menu);
			main.waitingBG = Obj("WaitingBackground", menu);
			main.StorePrefab = Store(menu);
			TopBarScript bar = TopBar();
			main.LevelSelectScreen = LevelSelect(menu, bar, main.StorePrefab);
			GameObject nativeAd = Obj("NativeAd");
			nativeAd.AddComponent<Test>().nativeAdImage = nativeAd.AddComponent<Image>();
			Screens.AddRange(new GameObject[] { menu, bar.gameObject, nativeAd });
		}

		static GameObject Store(GameObject parent)
		{
			GameObject store = Obj("Store", parent, 0, 0, 0, false);
			store.AddComponent<NewStoreScript>();
			return store;
		}

		static TopBarScript TopBar()
		{
			GameObject go = Obj("TopBar");
			TopBarScript bar = go.AddComponent<TopBarScript>();
			bar.coinsText = Text("Coins", go);
			bar.cashText = Text("Cash", go);
			bar.xpLevelText = Text("XpLevel", go);
			return bar;
		}

		/// <summary>
		/// The level select screen with its fifteen level buttons.
		/// </summary>
		static GameObject LevelSelect(GameObject parent, TopBarScript bar, GameObject store)
		{
			GameObject screen = Obj("LevelSelect", parent, 0, 540, 0, false);
			LevelSelection selection = screen.AddComponent<LevelSelection>();
			selection.levels = Many("Level", 15, screen);
			foreach (GameObject level in selection.levels)
			{
				Box(level, Vector3.zero, Vector3.one);
				level.AddComponent<tk2dSprite>();
			}
			selection.CurrentLevelAnimatedSprite = Obj("CurrentLevelMarker", screen, 0, 0, 0, false);
			selection.topBar = bar;
			selection.store = store.GetComponent<NewStoreScript>();
			selection.tweenTime = 0.3f;
			return screen;
		}
	}
}
