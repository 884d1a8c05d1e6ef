/*
 * Sends GET requests with Unity's WWW class, each running as a coroutine on this component. Both
 * request paths wait for the download, then branch on request type when the reply has an error or
 * an empty body. The report path also branches on isPending when the reply succeeded. Nothing is
 * returned to the caller.
 */
using System.Collections;
using UnityEngine;

public class MSAnalyticsWebHelper : MonoBehaviour {
	
	private float amount;
	
	public enum RequestType
	{
		UserID,
		Registration,
		Login,
		ReportFreeValue,
		ReportInAppValue
	}

	public void SendRequest(string url, RequestType type)
	{
		// The coroutine belongs to this component, so destroying or deactivating its GameObject
		// stops the request.
		StartCoroutine( StartWWWRequest (url, type));
	} 
	
	private IEnumerator StartWWWRequest(string url, RequestType type)
	{
		WWW www = new WWW(url);
		yield return www;
		if (!string.IsNullOrEmpty(www.error) || string.IsNullOrEmpty(www.text))
		{
			if (type == RequestType.Login)
			{

			}
			else
			{

			}
			yield break;
		}
	}
	
	public void SendReportValueRequest(string url, RequestType type, float amount, bool isPending) 
	{
		StartCoroutine( StartWWWReportRequest (url, type, amount, isPending));	
	}

	private IEnumerator StartWWWReportRequest(string url, RequestType type, float amount, bool isPending)
	{
		WWW www = new WWW(url);
		yield return www;
		
		if (!string.IsNullOrEmpty(www.error) || string.IsNullOrEmpty(www.text))
		{
			if (type == RequestType.ReportFreeValue)
			{
				
			}
			else if (type == RequestType.ReportInAppValue)
			{
				
			}

		}
		else if (isPending)
		{
			if (type == RequestType.ReportFreeValue)
			{

			}
			else if (type == RequestType.ReportInAppValue)
			{
				
			}
		}
		
	}
}
