/*
 * Internal platform hooks for Play Games: building a native platform configuration from client
 * settings, creating a token client, fetching player stats through a native API client pointer
 * with a status callback, and setting popup gravity. A progress-report delegate is declared
 * alongside.
 */
using UnityEngine;
using System;

namespace GooglePlayGames
{
		internal interface IClientImpl
		{
				GooglePlayGames.Native.PInvoke.PlatformConfiguration
						CreatePlatformConfiguration (GooglePlayGames.BasicApi.PlayGamesClientConfiguration
                clientConfig);

				TokenClient CreateTokenClient (bool reset);

				void GetPlayerStats (IntPtr apiClientPtr,
                           Action<GooglePlayGames.BasicApi.CommonStatusCodes,
                     GooglePlayGames.BasicApi.PlayerStats> callback);

				void SetGravityForPopups (IntPtr apiClient, GooglePlayGames.BasicApi.Gravity gravity);
		}

		internal delegate void ReportProgress (string id, double progress, Action<bool> callback);
}
