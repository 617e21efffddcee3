/*
 * Shows, hides and fills in the heads-up display through one static instance, which Start
 * registers and OnDestroy clears. Show and Hide switch all direct child objects together, and the
 * Visible flag makes repeated calls do nothing. The other static helpers update the turn label and
 * piece queue and need Start to have run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class HUD : MonoBehaviour {
	private List<GameObject> Children;
	private static HUD Instance;
	public UILabel PlayersTurnLabel;
	public UILabel HelpLabel;
	public UILabel CreditsLabel;
	public UIGamePieceQueue QueueList;

	public static bool Visible {
		get;
		private set;
	}

	public static string TurnTextLeftPlayer {
		get {
			// Outside versus, the computer plays the right side, so the left side is the player.
			return GameBoard.Instance.Mode == GameModes.Versus ? "Left Player's Turn" : "Your Turn";
		}
	}

	public static string TurnTextRightPlayer {
		get {
			return GameBoard.Instance.Mode == GameModes.Versus ? "Right Player's Turn" : "Computer's Turn";
		}
	}
	
	public static void Show(Players winner) {
		// Before Start or after OnDestroy there is no instance, so the call is ignored.
		if (!Instance) {
			return;
		}
		if (!Visible) {
			Visible = true;
			Instance.Children.ForEach(c => c.SetActiveRecursively(true));
		}
	}
	
	public static void Hide() {
		if (!Instance) {
			return;
		}
		if (Visible) {
			Visible = false;
			Instance.Children.ForEach(c => c.SetActiveRecursively(false));
		}
	}
	
	public static void ChangePiecesCount() {
		Instance.QueueList.Refresh();
	}
	
	public static void DisplayCurrentPlayerMove(Players currentPlayer) {
		// Start hides this label, so it stays hidden until the first move is announced.
		Instance.PlayersTurnLabel.gameObject.SetActiveRecursively(true);
		Instance.PlayersTurnLabel.text = currentPlayer == Players.Left ? TurnTextLeftPlayer : TurnTextRightPlayer;
	}
	
	public static void Refresh() {
		Instance.QueueList.UpdateVisibilityMode();
	}
	
	void Start() {
		Instance = this;
		RefreshChildrenList();
		// Visible starts true on the assumption that the children are active when the scene loads.
		Visible = true;
		PlayersTurnLabel.gameObject.SetActiveRecursively(false);
	}
	
	void RefreshChildrenList() {
		Children = new List<GameObject>();
		// Enumerating a Transform yields only its direct children; SetActiveRecursively in Show
		// and Hide reaches deeper objects.
		foreach (Transform child in transform) {
			if (child != transform) {
				Children.Add(child.gameObject);
			}
		}
	}
	
	void OnDestroy() {
		Instance = null;
	}
}
