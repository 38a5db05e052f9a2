// Stand-in for the Google Play Games sign-in and cloud plugin: a local player signs in for the
// session; scores, achievements and saved-game snapshots are kept in files of the data folder. The
// snapshot results come back on the next frame, as the plugin's would.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Prime31
{
    public static class PlayGameServices
    {
        public static event Action snapshotSavedEvent;
        public static event Action<string> snapshotSaveFailedEvent;
        public static event Action<string> snapshotLoadedEvent;
        public static event Action<string> snapshotLoadFailedEvent;

        static bool signedIn;

        static string DataFile(string name) {
            Directory.CreateDirectory(Application.persistentDataPath);
            return Path.Combine(Application.persistentDataPath, name);
        }

        static List<string> ReadLines(string name) {
            string path = DataFile(name);
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
        }

        public static void authenticate() {
            signedIn = true;
            Debug.Log("Play Games: signed in as the local player");
        }

        public static bool isSignedIn() {
            return signedIn;
        }

        // Lines of "leaderboardId<TAB>score", the best score of each board.
        public static void submitScore(string leaderboardId, long score, string scoreTag) {
            // scoreTag is ignored here, and only the best score for each board is kept in a local
            // file; the plugin sends each score to Google's servers.
            if (!signedIn) return;
            List<string> lines = ReadLines("playgames_scores.txt");
            int i = lines.FindIndex(l => l.Split('\t')[0] == leaderboardId);
            if (i < 0) lines.Add(leaderboardId + "\t" + score);
            else if (long.Parse(lines[i].Split('\t')[1]) < score) lines[i] = leaderboardId + "\t" + score;
            File.WriteAllLines(DataFile("playgames_scores.txt"), lines);
            Debug.Log("Play Games: score " + score + " submitted to " + leaderboardId);
        }

        /// <summary>
        /// showsCompletionNotification is ignored here and no notification appears, unlike the
        /// plugin.
        /// </summary>
        public static void unlockAchievement(string achievementId, bool showsCompletionNotification) {
            if (!signedIn) return;
            List<string> lines = ReadLines("playgames_achievements.txt");
            if (!lines.Contains(achievementId)) {
                lines.Add(achievementId);
                File.WriteAllLines(DataFile("playgames_achievements.txt"), lines);
                Debug.Log("Play Games: achievement unlocked: " + achievementId);
            }
        }

        /// <summary>
        /// This only prints the stored best scores to the log; the plugin opens the Play Games
        /// leaderboard screen instead.
        /// </summary>
        public static void showLeaderboards() {
            Debug.Log("Play Games: leaderboards");
            foreach (string line in ReadLines("playgames_scores.txt"))
                Debug.Log("  " + line.Replace("\t", ": "));
        }

        public static void showLeaderboard(string leaderboardId) {
            string best = "no score";
            foreach (string line in ReadLines("playgames_scores.txt"))
                if (line.Split('\t')[0] == leaderboardId) best = line.Split('\t')[1];
            Debug.Log("Play Games: leaderboard " + leaderboardId + ": " + best);
        }

        public static void showAchievements() {
            Debug.Log("Play Games: achievements unlocked");
            foreach (string line in ReadLines("playgames_achievements.txt"))
                Debug.Log("  " + line);
        }

        public static void saveSnapshot(string name, string data) {
            if (!signedIn) {
                EngineHost.Later(() => snapshotSaveFailedEvent?.Invoke("not signed in"));
                return;
            }
            File.WriteAllText(DataFile("snapshot_" + name + ".txt"), data);
            EngineHost.Later(() => snapshotSavedEvent?.Invoke());
        }

        public static void loadSnapshot(string name) {
            string path = DataFile("snapshot_" + name + ".txt");
            if (!signedIn) {
                EngineHost.Later(() => snapshotLoadFailedEvent?.Invoke("not signed in"));
            } else if (!File.Exists(path)) {
                EngineHost.Later(() => snapshotLoadFailedEvent?.Invoke("no snapshot named " + name));
            } else {
                string data = File.ReadAllText(path);
                EngineHost.Later(() => snapshotLoadedEvent?.Invoke(data));
            }
        }

        /// <summary>
        /// This only prints up to maxSavedGamesToShow stored snapshot names with their file times,
        /// and ignores allowAddButton and allowDelete; the plugin opens a snapshot picker screen
        /// instead.
        /// </summary>
        public static void showSnapshotList(int maxSavedGamesToShow, string title, bool allowAddButton, bool allowDelete) {
            Debug.Log("Play Games: " + title);
            string[] files = Directory.GetFiles(DataFile(""), "snapshot_*.txt");
            Array.Sort(files);
            for (int i = 0; i < files.Length && i < maxSavedGamesToShow; i++) {
                string name = Path.GetFileNameWithoutExtension(files[i]).Substring("snapshot_".Length);
                Debug.Log("  " + name + " (" + File.GetLastWriteTime(files[i]) + ")");
            }
        }
    }
}
