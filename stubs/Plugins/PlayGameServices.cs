// Stand-in for the Prime31 Google Play Game Services plug-in: a local sign-in that always works
// (player "local-player"), with achievements, shown views and saved games kept in memory.
// Every call prints one line with Debug.Log and is also recorded in Calls for tests to read.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Prime31
{
	public enum GPGSnapshotConflictPolicy { MostRecentlyModified }

	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;
		public static event Action userSignedOutEvent;

		internal static void RaiseAuthenticationSucceeded(string playerId) { authenticationSucceededEvent?.Invoke(playerId); }
		internal static void RaiseUserSignedOut() { userSignedOutEvent?.Invoke(); }

		internal static void ClearEvents()
		{
			authenticationSucceededEvent = null;
			authenticationFailedEvent = null;
			userSignedOutEvent = null;
		}
	}

	public static class PlayGameServices
	{
		public const string LocalPlayerId = "local-player";

		static bool signedIn;

		// Test-readable state.
		public static readonly List<string> UnlockedAchievements = new List<string>(); // each id once
		public static readonly Dictionary<string, byte[]> Snapshots = new Dictionary<string, byte[]>();
		public static readonly List<string> Calls = new List<string>(); // every logged line, in order

		static void Log(string line)
		{
			Calls.Add(line);
			Debug.Log("play games: " + line);
		}

		public static bool isSignedIn()
		{
			return signedIn;
		}

		public static void authenticate()
		{
			StandIn.Engine.Later(() =>
			{
				signedIn = true;
				Log("signed in as " + LocalPlayerId);
				GPGManager.RaiseAuthenticationSucceeded(LocalPlayerId);
			});
		}

		public static void signOut()
		{
			signedIn = false;
			Log("signed out");
			GPGManager.RaiseUserSignedOut();
		}

		public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
		{
			if (!UnlockedAchievements.Contains(achievementId)) UnlockedAchievements.Add(achievementId);
			Log("unlock achievement " + achievementId);
		}

		public static void showAchievements()
		{
			Log("show achievements: " + string.Join(", ", UnlockedAchievements));
		}

		public static void showLeaderboard(string leaderboardId)
		{
			Log("show leaderboard " + leaderboardId);
		}

		public static void showSnapshotList(int maxSavedGamesToShow, string title, bool allowAddButton, bool allowDelete)
		{
			Log("show saved games \"" + title + "\": " + string.Join(", ", Snapshots.Keys));
		}

		public static void loadSnapshot(string name)
		{
			byte[] data;
			if (Snapshots.TryGetValue(name, out data))
				Log("load saved game " + name + ": " + Encoding.UTF8.GetString(data));
			else
				Log("load saved game " + name + ": none");
		}

		public static void saveSnapshot(string name, bool createIfMissing, byte[] data, string description, GPGSnapshotConflictPolicy conflictPolicy)
		{
			if (!createIfMissing && !Snapshots.ContainsKey(name))
			{
				Log("save saved game " + name + ": not saved, no such saved game");
				return;
			}
			Snapshots[name] = data == null ? new byte[0] : (byte[])data.Clone();
			Log("save saved game " + name + ": " + Encoding.UTF8.GetString(Snapshots[name]) + " (" + description + ")");
		}

		// Test hook: signed out, nothing recorded, no event subscribers.
		public static void Reset()
		{
			signedIn = false;
			UnlockedAchievements.Clear();
			Snapshots.Clear();
			Calls.Clear();
			GPGManager.ClearEvents();
		}
	}
}
