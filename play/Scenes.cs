using System;
using UnityEngine;
using UnityEngine.UI;

// The scenes that the Unity editor would hold, built in code and wired as the editor wires them.
public static class Scenes {
	public static void Menu() {
		MenuScript menu = Add<MenuScript>("Menu");
		Canvas canvas = Add<Canvas>("Canvas");
		menu.logo = Add<Image>("logo", canvas);
		menu.start = AddButton("start", canvas, menu.PlayGame);
		menu.more = AddButton("more", canvas, menu.morePress);
		menu.moreCanvas = Add<Canvas>("more");
		AddButton("tutorial", menu.moreCanvas, menu.pressTutorial);
		AddButton("close", menu.moreCanvas, menu.closeMore);
		menu.tutorial = Add<Canvas>("tutorial");
		AddButton("closeTutorial", menu.tutorial, menu.closeMore);
	}

	public static void Invoke() {
		Add<AprendendoInvoke>("AprendendoInvoke").alvo = Prefab("alvo");
	}

	static T Add<T>(string name, Component parent = null) where T : Component, new() {
		return new GameObject(name, parent?.gameObject).AddComponent<T>();
	}

	static Button AddButton(string name, Canvas canvas, Action onClick) {
		Button button = Add<Button>(name, canvas);
		button.onClick = onClick;
		return button;
	}

	// An asset that the scene does not run; its copies run.
	static GameObject Prefab(string name) {
		GameObject prefab = new GameObject(name);
		Engine.objects.Remove(prefab);
		return prefab;
	}
}
