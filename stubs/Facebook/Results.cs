// Stands in for the Facebook SDK for Unity's callback types (namespace Facebook.Unity): the
// delegates, HttpMethod, the result interfaces, AccessToken and Utilities.ToCommaSeparateList.
using System.Collections.Generic;

namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod
	{
		GET,
		POST,
		DELETE
	}

	public interface IResult
	{
		/// <summary>Error text, null on success.</summary>
		string Error { get; }

		/// <summary>The JSON text of the answer.</summary>
		string RawResult { get; }

		/// <summary>True when the user closed the dialog without answering it (no error then).</summary>
		bool Cancelled { get; }
	}

	public interface ILoginResult : IResult
	{
	}

	public interface IGraphResult : IResult
	{
	}

	public interface IShareResult : IResult
	{
	}

	public interface IAppInviteResult : IResult
	{
	}

	/// <summary>One answer, of whichever kind the call asked for.</summary>
	class FacebookResult : ILoginResult, IGraphResult, IShareResult, IAppInviteResult
	{
		public string Error { get; private set; }
		public string RawResult { get; private set; }
		public bool Cancelled { get; private set; }
		public FacebookResult(string rawResult, string error, bool cancelled = false)
		{
			RawResult = rawResult;
			Error = error;
			Cancelled = cancelled;
		}
	}

	public class AccessToken
	{
		/// <summary>The token of the signed-in user, null when nobody is signed in.</summary>
		public static AccessToken CurrentAccessToken { get; internal set; }

		internal readonly string userId;
		internal readonly List<string> permissions;

		internal AccessToken(string userId, IEnumerable<string> permissions)
		{
			this.userId = userId;
			this.permissions = new List<string>(permissions);
		}

		public IEnumerable<string> Permissions
		{
			get { return permissions; }
		}
	}

	public static class Utilities
	{
		public static string ToCommaSeparateList(IEnumerable<string> list)
		{
			return list == null ? string.Empty : string.Join(",", list);
		}
	}
}
