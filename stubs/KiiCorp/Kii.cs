// Stand-in for the Kii cloud service: a small working replacement kept in memory, answering one frame later.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace KiiCorp.Cloud.Storage
{
	public delegate void KiiUserCallback (KiiUser user, Exception exception);

	public delegate void KiiObjectCallback (KiiObject obj, Exception exception);

	public delegate void KiiQueryCallback<T> (KiiQueryResult<T> result, Exception exception);

	public static class Kii
	{
		static List<(float time, Action answer)> answers = new List<(float, Action)> ();

		public static KiiBucket Bucket (string bucketName)
		{
			return new KiiBucket (bucketName);
		}

		/// <summary>
		/// Queues an answer for a later frame, as from the network.
		/// </summary>
		internal static void Answer (Action answer)
		{
			// An answer runs in the first frame whose Update sees Time.time past the call's time,
			// usually the next frame, whereas the Kii cloud answers whenever its server replies.
			answers.Add ((Time.time, answer));
			if (GameObject.Find ("Kii") == null)
				new GameObject ("Kii").AddComponent<Network> ();
		}

		class Network : MonoBehaviour
		{
			void Update ()
			{
				foreach (var due in answers.Where (a => a.time < Time.time).ToList ()) {
					answers.Remove (due);
					due.answer ();
				}
			}
		}
	}

	public class KiiUser
	{
		/// <summary>
		/// Users, passwords and saved objects live only in these static dictionaries for the life
		/// of the process, unlike Kii, which keeps them on its servers.
		/// </summary>
		static Dictionary<string, string> passwords = new Dictionary<string, string> ();

		public static KiiUser CurrentUser { get; private set; }

		public string Username { get; private set; }

		public static Builder BuilderWithName (string username)
		{
			return new Builder { username = username };
		}

		public class Builder
		{
			internal string username;

			public KiiUser Build ()
			{
				return new KiiUser { Username = username };
			}
		}

		/// <summary>
		/// Refuses an empty or taken name; else stores the user and makes it current.
		/// </summary>
		public void Register (string password, KiiUserCallback callback)
		{
			Exception e = null;
			if (string.IsNullOrEmpty (Username) || passwords.ContainsKey (Username))
				e = new Exception ("the user name is empty or taken: " + Username);
			else
				passwords[Username] = password;
			Kii.Answer (() => {
				if (e == null)
					CurrentUser = this;
				callback (this, e);
			});
		}

		public static void LogIn (string username, string password, KiiUserCallback callback)
		{
			string stored;
			KiiUser user = null;
			Exception e = null;
			if (!passwords.TryGetValue (username, out stored) || stored != password)
				e = new Exception ("unknown user or wrong password: " + username);
			else
				user = new KiiUser { Username = username };
			Kii.Answer (() => {
				if (e == null)
					CurrentUser = user;
				callback (user, e);
			});
		}
	}

	public class KiiBucket
	{
		string name;

		internal KiiBucket (string name)
		{
			this.name = name;
		}

		public KiiObject NewKiiObject ()
		{
			return new KiiObject { bucket = name };
		}

		/// <summary>
		/// The bucket's objects sorted on the query's key, descending, at most Limit of them.
		/// </summary>
		public void Query (KiiQuery query, KiiQueryCallback<KiiObject> callback)
		{
			KiiQueryResult<KiiObject> result = new KiiQueryResult<KiiObject> ();
			result.AddRange (KiiObject.stored.Values.Where (o => o.bucket == name).OrderByDescending (o => o[query.sortKey]).Take (query.Limit));
			Kii.Answer (() => callback (result, null));
		}
	}

	public class KiiObject
	{
		internal static Dictionary<Uri, KiiObject> stored = new Dictionary<Uri, KiiObject> ();
		internal string bucket;
		Dictionary<string, object> fields = new Dictionary<string, object> ();

		public Uri Uri { get; private set; }

		public object this [string key] {
			get {
				object value;
				fields.TryGetValue (key, out value);
				return value;
			}
			set { fields[key] = value; }
		}

		public static KiiObject CreateByUri (Uri uri)
		{
			return new KiiObject { Uri = uri };
		}

		/// <summary>
		/// A new object gets its Uri; one made by its Uri updates the stored object.
		/// </summary>
		public void Save (KiiObjectCallback callback)
		{
			if (Uri == null) {
				Uri = new Uri ("kiicloud://buckets/" + bucket + "/objects/" + (stored.Count + 1));
				stored[Uri] = this;
			}
			KiiObject target;
			Exception e = null;
			if (!stored.TryGetValue (Uri, out target))
				e = new Exception ("no object at " + Uri);
			else if (target != this)
				foreach (KeyValuePair<string, object> field in fields)
					target[field.Key] = field.Value;
			Kii.Answer (() => callback (this, e));
		}
	}

	public class KiiQuery
	{
		internal string sortKey;
		public int Limit;

		public void SortByDesc (string key)
		{
			sortKey = key;
		}
	}

	public class KiiQueryResult<T> : List<T>
	{
	}
}

namespace KiiCorp.Cloud.Storage.Connector
{
	public enum Provider
	{
	}
}
