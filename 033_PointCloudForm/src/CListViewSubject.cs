/*
 * Keeps a list of observers and pushes the stored model name and point-selection names to each of
 * them. UpdateModelSelections saves new values and then runs the broadcast through ListViewChanged
 * and NotifyObservers.
 */
using System;

namespace PointCloudForm
{
	public class CListViewSubject : IListViewSubject
	{
		System.Collections.ArrayList observers;
		private string modelName;
		private string[] pointsSelectionName;
		private string[] pointsSelectedName;
		public CListViewSubject()
		{
			this.observers = new System.Collections.ArrayList();
		}

		public void RegisterObserver(IObserver obs)
		{
			this.observers.Add(obs);
		}

		public void RemoveObserver(IObserver obs)
		{
			// Only the first matching entry is removed, and an observer that was never registered
			// is ignored.
			int i = observers.IndexOf(obs);
			if (i >= 0)
			{
				observers.RemoveAt(i);
			}
		}

		public void NotifyObservers()
		{
			// Observers are called in the order they registered.
			for (int i = 0; i < observers.Count; i++)
			{
				((IObserver)observers[i]).UpdateListView(this.modelName, this.pointsSelectionName, this.pointsSelectedName);
			}
		}

		public void ListViewChanged()
		{
			NotifyObservers();
		}

		public void UpdateModelSelections(string modelName, string[] pointsSelectionName)
		{
			this.modelName = modelName;
			this.pointsSelectionName = pointsSelectionName;
			this.ListViewChanged();
		}
	}
}
