// Stand-in for the device's local notification service: notifications that an app schedules for a
// time, kept by the "device" (a file in the data folder) across restarts, delivered once their time
// has come, and the app icon's badge. Nothing is shown on a screen here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace DeviceNotifications {
	public class LocalNotification {
		public string id;
		public string text;
		public DateTime fireDate;
		public int badge;
	}

	public static class LocalNotifications {
		static string File => Path.Combine(Application.persistentDataPath, "notifications.json");

		/// <summary>The notifications waiting on the device, due or not, and the icon's badge.</summary>
		public static List<LocalNotification> Scheduled => Load().scheduled;
		public static int Badge => Load().badge;

		class State { public List<LocalNotification> scheduled = new List<LocalNotification>(); public int badge; }

		static State Load() => System.IO.File.Exists(File) ? JsonConvert.DeserializeObject<State>(System.IO.File.ReadAllText(File)) : new State();
		static void Save(State s) {
			Directory.CreateDirectory(Application.persistentDataPath);
			System.IO.File.WriteAllText(File, JsonConvert.SerializeObject(s));
		}

		/// <summary>Schedules a notification, replacing one with the same id.</summary>
		public static void Schedule(string id, string text, DateTime fireDate, int badge) {
			State s = Load();
			s.scheduled.RemoveAll(n => n.id == id);
			s.scheduled.Add(new LocalNotification { id = id, text = text, fireDate = fireDate, badge = badge });
			Save(s);
		}

		public static void Cancel(string id) {
			State s = Load();
			s.scheduled.RemoveAll(n => n.id == id);
			Save(s);
		}

		/// <summary>The notifications whose time has come: they leave the device's list and their badges
		/// add up on the icon.</summary>
		public static List<LocalNotification> TakeDelivered() {
			State s = Load();
			List<LocalNotification> due = s.scheduled.Where(n => n.fireDate <= DateTime.Now).ToList();
			s.scheduled.RemoveAll(due.Contains);
			s.badge += due.Sum(n => n.badge);
			Save(s);
			return due;
		}

		public static void ClearBadge() {
			State s = Load();
			s.badge = 0;
			Save(s);
		}
	}
}
