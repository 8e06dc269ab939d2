// The start: does the host's part that Unity's scene files would. Builds scene 0 (menu), 1 (level)
// and 2 (LeanTween examples) in code, with blank placeholder art and sounds, registers them for
// Application.LoadLevel, opens scene 0 or the scene given, and runs the text player on standard input.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Main(string[] args)
	{
		Engine.Register(Build);
		Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		Engine.Run(Console.In);
	}

	static Texture2D Blank(string name) { return new Texture2D { name = name }; }

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static GameObject Box(GameObject g, Vector3 position, Vector3 scale, string texture)
	{
		g.transform.position = position;
		g.transform.localScale = scale;
		g.AddComponent<Renderer>().material.mainTexture = texture == null ? null : Blank(texture);
		return g;
	}

	public static void Build(int scene)
	{
		if (scene == 2)
		{
			new GameObject("Sphere1");
			new GameObject("LeanTweenLogo");
			new GameObject("ExampleCameraShake").AddComponent<ExampleCameraShake>();
			new GameObject("ExampleRigidbodyCS").AddComponent<ExampleRigidbodyCS>();
			new GameObject("MenuSimpleCSharp").AddComponent<MenuSimpleCSharp>();
			new GameObject("PunchTester").AddComponent<PunchTester>();
			new GameObject("TestingRotateAround").AddComponent<TestingRotateAround>();
			return;
		}
		// Looks down from above the ground; the spiders walk at y 0.1, 14.5 below it.
		var cameraObject = new GameObject("Main Camera");
		cameraObject.transform.position = new Vector3(0, 14.6f, 0);
		var camera = cameraObject.AddComponent<Camera>();
		camera.orthographicSize = 6;
		cameraObject.AddComponent<Levels>();
		if (scene == 0)
		{
			var menu = cameraObject.AddComponent<mainGui>();
			menu.lockSprite = Blank("lock");
			menu.fullStar = Blank("fullStar");
			menu.emptyStar = Blank("emptyStar");
			return;
		}

		var blood = Engine.Prefab("bloodSplat");
		Box(blood, Vector3.one, new Vector3(1, 0, 1), "blood").AddComponent<bloodScript>();
		var spider = Box(Engine.Prefab("1"), Vector3.one, Vector3.one, "spider1");
		spider.AddComponent<AudioSource>();
		var walker = spider.AddComponent<spiderController>();
		walker.spiderTex1 = Blank("spider1");
		walker.spiderTex2 = Blank("spider2");
		walker.spiderTex3 = Blank("spider3");
		walker.spiderTex4 = Blank("spider4");
		walker.bloodSplat = blood;
		walker.punchClip = Clip("punch");

		var game = cameraObject.AddComponent<main>();
		game.spiderObj = spider;
		game.fullStar = Blank("fullStar");
		game.emptyStar = Blank("emptyStar");

		// Spiders stop within sqrt(0.004 * depth) of the bottom centre, in viewport units.
		Box(new GameObject("pizza"), camera.ViewportToWorldPoint(new Vector3(0.5f, 0.1f, 14.55f)), new Vector3(4, 0.1f, 4), "pizza");
		Box(new GameObject("bar"), camera.ViewportToWorldPoint(new Vector3(0.5f, 0.93f, 14.6f)), new Vector3(0.97f, 1, 0.9f), "bar").AddComponent<healthBar>();

		var mark = Box(Engine.Prefab("hitMark"), Vector3.one, Vector3.one, "hitMark");
		mark.AddComponent<hitScript>();
		var terrain = Box(new GameObject("terrain"), new Vector3(0, -0.5f, 0), new Vector3(40, 1, 40), null);
		terrain.AddComponent<AudioSource>();
		var ground = terrain.AddComponent<terrainScript>();
		ground.hitMark = mark;
		ground.swoosh = Clip("swoosh");

		new GameObject("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();
	}
}
