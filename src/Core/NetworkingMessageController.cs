/*
 * Declares networking callbacks: a yes/no result, a bare notification, and a response code with
 * data.
 */
using UnityEngine;
using UnityEngine.UI;

namespace zalsario
{
	public delegate void NetworkingMessageHandler(bool result);
	public delegate void NetworkingHandler();
	public delegate void NetworkingHandlerRes(int resCode, object data);
}
