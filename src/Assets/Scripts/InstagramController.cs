/*
 * Lists the possible outcomes of an Instagram post, with RESULT_OK as zero.
 */
using UnityEngine;
using JsonFx.Json;

public enum InstagramPostResult
{
	RESULT_OK,
	NO_APPLICATION_INSTALLED,
	USER_CANCELLED,
	SYSTEM_VERSION_ERROR,
	INTERNAL_EXCEPTION
}
