/*
 * Posts a form to MSRVS.webURL in a coroutine. Replies with no error and a non-empty body go to
 * MSRVS.RVSResponse; all other replies are dropped.
 */
using System.Collections;
using UnityEngine;
using MiniJSON;
using PCG;

	public class MSRVSWeb : MonoBehaviour
	{
		public void SendForm(WWWForm form)
		{
			StartCoroutine(StartWWWRequest(form));
	    }

		private IEnumerator StartWWWRequest(WWWForm form)
		{
			WWW www = new WWW(MSRVS.webURL, form);
			yield return www;
			if (!string.IsNullOrEmpty(www.error) || string.IsNullOrEmpty(www.text))
			{
				yield break;
			}
			else
			{
				MSRVS.RVSResponse(www.text);
			}
		}

		
	}
