/*
 * Paints guild banners on an actor's renderers. While enabled, it listens to the game's guild
 * data, disband and banner-update events. Each time, SetBannerProperties picks the banner of the
 * actor owner's guild, or the local player's guild when there is no actor, with a fallback when
 * the guild is not cached. The packed banner value is split into six bytes, and SetProperties
 * writes atlas UV vectors and palette colors to every configured renderer through one shared
 * MaterialPropertyBlock.
 */
using DalviVan.GameFramework.Unity;
using Phoenix;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Component used for updating guild banner on prefabs during game.
/// </summary>
public class GuildBannerComponent : MonoBehaviour
{
	[Serializable]
	private class BannerRendering
	{
		public Renderer m_renderer;
		/// <summary>
		/// When true, frame, frame color and symbol indices are forced to 0 for this renderer, so
		/// only the background and its color follow the guild.
		/// </summary>
		public bool m_flagOnly;
	}

	private ActorBehaviour m_actorBehaviour;
	/// <summary>
	/// Created in GenerateShaderParameterIDs and shared by all renderers; each renderer's current
	/// block is read into it before values are overwritten.
	/// </summary>
	private MaterialPropertyBlock m_materialPropertyBlock = null;
	[SerializeField]
	private BannerRendering[] m_bannerRenderers = null;

	private int m_paramBannerId;
	private int m_paramBannerColorId;
	private int m_paramBannerFrameId;
	private int m_paramBannerSymbolId;
	private int m_paramBannerFrameColorId;
	private int m_paramBannerSymbolColorId;
	private bool m_obtainedParameterIds;

	#region UnityCallbacks
	//Registering for events that notify this component about guild changes.
	private void OnEnable()
	{
		// Without a game instance, the component neither paints nor subscribes; OnDisable has the
		// same check, so subscribing and unsubscribing stay paired.
		if (GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance == null)
			return;

		if (!this.m_obtainedParameterIds)
			this.GenerateShaderParameterIDs();

		this.SetBannerProperties();

		PhoenixGame phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		phoenixGame.GuildDataRecived += this.SetBannerProperties;
		phoenixGame.GuildDisbanded += this.OnGuildDisbanded;
		phoenixGame.GuildBannerUpdated += this.SetBannerProperties;
	}

	//Deregistering from events
	private void OnDisable()
	{
		if (GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance == null)
			return;

		PhoenixGame phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;
		phoenixGame.GuildDataRecived -= this.SetBannerProperties;
		phoenixGame.GuildDisbanded -= this.OnGuildDisbanded;
		phoenixGame.GuildBannerUpdated -= this.SetBannerProperties;
	}
	#endregion

	private void GenerateShaderParameterIDs()
	{
		this.m_materialPropertyBlock = new MaterialPropertyBlock();

		this.m_paramBannerId = Shader.PropertyToID("_MainTex_ST");
		this.m_paramBannerFrameId = Shader.PropertyToID("_BorderTex_ST");
		this.m_paramBannerSymbolId = Shader.PropertyToID("_IconTex_ST");

		this.m_paramBannerColorId = Shader.PropertyToID("_MainColor");
		this.m_paramBannerFrameColorId = Shader.PropertyToID("_BorderColor");
		this.m_paramBannerSymbolColorId = Shader.PropertyToID("_IconColor");

		this.m_obtainedParameterIds = true;
	}

	/// <summary>
	/// Repaints only when the disband event reports true.
	/// </summary>
	private void OnGuildDisbanded(bool result)
	{
		if (result)
		{
			this.SetBannerProperties();
		}
	}

	//Actual banner updating
	//Banner component can be attached on prefabs which represent guild base and player outpost
	private void SetBannerProperties()
	{
		if (GameFrameworkBehavior<PhoenixGame>.Instance?.GameInstance == null)
			return;

		PhoenixGame phoenixGame = GameFrameworkBehavior<PhoenixGame>.Instance.GameInstance;

		if (this.m_actorBehaviour == null)
			this.m_actorBehaviour = this.GetComponent<ActorBehaviour>();
		// With no actor, shows the local player's guild banner, or all indices 0 when the player
		// has no guild.
		if (this.m_actorBehaviour == null || this.m_actorBehaviour.Actor == null)
		{
			// If there is no actor and local player has guild set local guild in banner
			if (phoenixGame == null || phoenixGame.GuildManager == null || phoenixGame.GuildManager.CurrentGuildData == null)
			{
				this.SetProperties(0, 0, 0, 0, 0, 0);
				return;
			}
			this.SetProperties(phoenixGame.GuildManager.CurrentGuildData.Banner);
			return;
		}

		PhoenixActor phoenixActor = this.m_actorBehaviour.Actor as PhoenixActor;
		GuildData guild = phoenixGame.GuildManager.FindCachedGuildByID(phoenixActor.Player.GuildID);
		if (guild == null)
		{
			// For a guild that is not in the cache, banner type is 0 when the owner is this
			// account or CurrentSoloMission is -1, otherwise 1; all other indices are 0.
			this.SetProperties(phoenixActor.Player.ServerID == NetworkManager.Singleton.AccountId
								|| phoenixGame.CurrentSoloMission == -1
				? (byte)0 : (byte)1, 0, 0, 0, 0, 0);
			return;
		}
		this.SetProperties(guild.Banner);
	}

	/// <summary>
	/// Set guild properties.
	/// </summary>
	/// <param name="bannerData">Banner data.</param>
	public void SetProperties(ulong bannerData)
	{
		// BitConverter follows the platform's byte order; on little-endian hardware index 0 is the
		// lowest byte. Bytes 4, 1, 3, 0, 2 and 0 become type, color, frame, frame color, symbol
		// and symbol color.
		byte[] guildInfoArray = BitConverter.GetBytes(bannerData);
		this.SetProperties(guildInfoArray[4], guildInfoArray[1], guildInfoArray[3], guildInfoArray[0], guildInfoArray[2], guildInfoArray[0]);
	}

	/// <summary>
	/// Set banner properties.
	/// </summary>
	/// <param name="bannerType">Banner type.</param>
	/// <param name="bannerColor">Banner color.</param>
	/// <param name="bannerFrame">Banner frame.</param>
	/// <param name="bannerFrameColor">Banner outline color.</param>
	/// <param name="bannerSymbol">Banner icon.</param>
	/// <param name="bannerSymbolColor">Banner icon color.</param>
	public void SetProperties(byte bannerType, byte bannerColor, byte bannerFrame, byte bannerFrameColor, byte bannerSymbol, byte bannerSymbolColor)
	{
		// Parameter IDs are generated on demand because this public method may run before OnEnable
		// has created them.
		if (this.m_bannerRenderers == null)
			return;

		if (!this.m_obtainedParameterIds)
			this.GenerateShaderParameterIDs();

		// Update every banner attached to prefab
		for (int i = 0; i < this.m_bannerRenderers.Length; i++)
		{
			// Fetch the texture coordinates from shader property
			this.m_bannerRenderers[i].m_renderer.GetPropertyBlock(this.m_materialPropertyBlock);

			// Set the coordinates from atlas sheet
			Vector4 uvSpritePosition = new Vector4(1.0f / 8, 1.0f / 4, 0, 0);
			// The background atlas is 8 columns by 4 rows, counted from the top. For example,
			// bannerType 10 gives column 2 and row 1, so the offset is (0.25, 1 - 0.25 - 0.25 =
			// 0.5) with scale (0.125, 0.25).
			uvSpritePosition.z = uvSpritePosition.x * (bannerType % 8);
			uvSpritePosition.w = 1f - (1 / 4f) - uvSpritePosition.y * (bannerType / 8);
			this.m_materialPropertyBlock.SetVector(this.m_paramBannerId, uvSpritePosition);

			// bannerColor must be a valid index into GuildFlagBGPallete.
			Color bannerPrimaryColor = PhoenixGame.CurrentGameData.GuildFlagBGPallete[bannerColor];
			this.m_materialPropertyBlock.SetColor(this.m_paramBannerColorId, bannerPrimaryColor);

			// Set the coordinates from atlas sheet
			int bannerFrameConfig = this.m_bannerRenderers[i].m_flagOnly ? (int)0 : bannerFrame;
			uvSpritePosition = new Vector4(1.0f / 8, 1.0f / 4, 0, 0);
			uvSpritePosition.z = uvSpritePosition.x * (bannerFrameConfig % 8);
			uvSpritePosition.w = 1f - (1 / 4f) - uvSpritePosition.y * (bannerFrameConfig / 8);
			this.m_materialPropertyBlock.SetVector(this.m_paramBannerFrameId, uvSpritePosition);

			int bannerFrameColorConfig = this.m_bannerRenderers[i].m_flagOnly ? (int)0 : bannerFrameColor;
			Color bannerFramePrimaryColor = PhoenixGame.CurrentGameData.GuildFlagBorderPallete[bannerFrameColorConfig];
			this.m_materialPropertyBlock.SetColor(this.m_paramBannerFrameColorId, bannerFramePrimaryColor);

			// Set the coordinates from atlas sheet
			int bannerSymbolConfig = this.m_bannerRenderers[i].m_flagOnly ? (int)0 : bannerSymbol;
			// The symbol atlas is 8 by 8, so symbol 10 gives offset (0.25, 1 - 0.125 - 0.125 =
			// 0.75).
			uvSpritePosition = new Vector4(1.0f / 8, 1.0f / 8, 0, 0);
			uvSpritePosition.z = uvSpritePosition.x * (bannerSymbolConfig % 8);
			uvSpritePosition.w = 1f - (1 / 8f) - uvSpritePosition.y * (bannerSymbolConfig / 8);
			this.m_materialPropertyBlock.SetVector(this.m_paramBannerSymbolId, uvSpritePosition);

			this.m_materialPropertyBlock.SetColor(this.m_paramBannerSymbolColorId, bannerFramePrimaryColor);

			// The values take effect only once the block is written back to the renderer.
			this.m_bannerRenderers[i].m_renderer.SetPropertyBlock(this.m_materialPropertyBlock);
		}
	}

	/// <summary>
	/// Method used for updating renderers when it's skin changes.
	/// </summary>
	public void UpdateRenderers(GuildBannerComponent fromComponent)
	{
		// Each source entry is matched to the first active child renderer with the same name,
		// keeping its m_flagOnly; entries with no match are dropped.
		Renderer[] allRendereres = this.GetComponentsInChildren<Renderer>();
		List<BannerRendering> renderingList = new List<BannerRendering>();
		for (int i = 0; i < fromComponent.m_bannerRenderers.Length; ++i)
		{
			string name = fromComponent.m_bannerRenderers[i].m_renderer.name;
			for (int j = 0; j < allRendereres.Length; ++j)
			{
				if (allRendereres[j].name.Equals(name))
				{
					BannerRendering renderer = new BannerRendering();
					renderer.m_flagOnly = fromComponent.m_bannerRenderers[i].m_flagOnly;
					renderer.m_renderer = allRendereres[j];
					renderingList.Add(renderer);
					break;
				}
			}
		}
		this.m_bannerRenderers = renderingList.ToArray();
		// Repaints at once so the new renderers show the current banner.
		SetBannerProperties();
	}
}
