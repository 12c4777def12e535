/*
 * In-memory list of log strings that raises Added after each insertion. Readers take a snapshot
 * copy and later delete the entries they handled, matched by value.
 */
using System;
using System.Collections.Generic;

namespace WDTeenyInstaller.Model {
	internal class LogQueue {
		public event EventHandler Added;
		protected virtual void OnAdded() {
			Added?.Invoke(this, EventArgs.Empty);
		}

		private readonly List<string> _logList = new List<string>();

		public virtual void Add(string log) {
			_logList.Add(log);
			OnAdded();
		}
		public int Count {
			get { return _logList.Count; }
		}

		public void DeleteItems(IEnumerable<string> items) {
			foreach (var l in items) {
				// Each item removes only its first matching string, so duplicate entries need
				// duplicate items.
				_logList.Remove(l);
			}
		}

		public List<string> GetAllItems() {
			return new List<string>(_logList);
		}
	}


}
