/*
 * Builds and lays out the floating name plate over a player character from TextMesh and
 * SpriteRenderer children: VIP badge, name, level, Momo badge, mask-sex icon, guild and couple
 * rows, wedding and team markers, and medals. SetPlayerTitle is the full rebuild, and FitAttribute
 * calls it when a changed attribute name affects the plate. Each text piece requests its glyphs
 * from m_Font, gets a new material from m_3DTextShader, and is measured through
 * InverseTransformBounds so the next piece can be placed beside it. The wedding and team setters
 * store show flags that SetPlayerTitle reapplies. When both the guild row and the couple row
 * exist, a repeating invoke alternates them.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerTitle : MonoBehaviour {
	
	/// <summary>
	/// Every setter reads OwnPlayer.PlayerAttr.AttrData, so this must be assigned before any of
	/// them runs, and before Start for the scale to be applied.
	/// </summary>
	public GamePlayer OwnPlayer{get;set;}
	
	/// <summary>
	/// Each text element gets its own new Material built from this shader, with the font's atlas
	/// texture as _MainTex.
	/// </summary>
	[SerializeField]
	private Shader m_3DTextShader;
	
	[SerializeField]
	private Font m_Font;
	
	//公会图标Icon
	[SerializeField]
	private SpriteRenderer m_GuildIconSprite;
	
	//公会名称Txt
	[SerializeField]
	private TextMesh m_GuildNameTxt;
	
	//公会职务名称Txt
	[SerializeField]
	private TextMesh m_GuildJobTxt;
	
	//陌陌会员
	[SerializeField]
	private SpriteRenderer m_MomoSprite;
	/// <summary>
	/// Index 0 is used for Normal and Annual Momo member levels, index 1 for any other level.
	/// </summary>
	[SerializeField]
	private Sprite[] m_MomoSpriteArr;
	//用户名称
	[SerializeField]
	private TextMesh m_PlayerNameTxt;
	
	//用户等级
	[SerializeField]
	private TextMesh m_PlayerLevelTxt;
	
	//VIP等级
	[SerializeField]
	private SpriteRenderer m_VipLevelSprite;
	
	/// <summary>
	/// Visibility is driven by m_TeamTitleShow, so a plate rebuild keeps the team marker in its
	/// last state.
	/// </summary>
	[SerializeField]
	private SpriteRenderer m_TeamImgRenderer;
	
	/// <summary>
	/// At most this many of the ten medal slots are kept after sorting by priority.
	/// </summary>
	private readonly int m_MaxMedalQuantity = 8;
	
	[SerializeField]
	private SpriteRenderer m_MaskSexSprite;
	
	//结婚满级后显示
	[SerializeField]
	private TextMesh m_WeddingStatusTxt;
	
	/// <summary>
	/// Indexed by DanceGroupBadgeIndex minus one, clamped at zero, so badge indices 0 and 1 both
	/// show the first sprite.
	/// </summary>
	[SerializeField]
	private Sprite[] m_GuildIconSprites;
	
	/// <summary>
	/// Index 0 is Team1 and index 1 is Team2.
	/// </summary>
	[SerializeField]
	private Sprite[] m_TeamSprites;
	
	[SerializeField]
	private Sprite m_MedalDefaultSprite;
	
	[SerializeField]
	private TextMesh m_LoverNameTxt;
	
	[SerializeField]
	private TextMesh m_CoupleLevelTxt;
	
	[SerializeField]
	private Transform m_PlayerInfoGroup;
	
	[SerializeField]
	private Transform m_GuildGroup;
	
	[SerializeField]
	private Transform m_CoupleGroup;
	
	//情侣爱心Icon
	[SerializeField]
	private SpriteRenderer m_LoveIcon;
	
	/// <summary>
	/// A fixed pool of medal views. Slots beyond the number of medals shown are deactivated on each
	/// rebuild.
	/// </summary>
	[SerializeField]
	private MedalItem[] m_MedalSprites;
	
	/// <summary>
	/// Remembered so SetPlayerTitle can reapply the team marker's visibility after
	/// SetTeamStatusTitle or HideTeamStatusTitle.
	/// </summary>
	private bool m_TeamTitleShow = false;
	
	
	//婚礼身份:当主角在婚礼场景时设置
	private bool m_WeddingTitleShow = false;
	
	/// <summary>
	/// Font sizes for the wedding role text: Bride and Groom get 90, Bridesmaid and Groomsman get
	/// 85.
	/// </summary>
	private readonly int m_LargeSize = 90;
	private readonly int m_BigSize = 85;
	private readonly int m_NormalSize = 80;
	
	/// <summary>
	/// Attribute names that trigger a plate rebuild in FitAttribute. Each name matches one of the
	/// fields read by the setters below.
	/// </summary>
	private readonly List<string> m_AffectTitleAttrs = new List<string>() { "Name",
		"VIPLevel",
		"Level",
		"IsVIP",
		"DanceGroupBadgeIndex",
		"IsMarried",
		"DanceGroupId",
		"DanceGroupName",
		"CoupleLevel",
		"CoupleId",
		"DanceGroupJobPosition",
		"LoverName",
		"MomoMemberLevel",
		"IsMomoMember",
		"Medal1",
		"Medal2",
		"Medal3",
		"Medal4",
		"Medal5",
		"Medal6",
		"Medal7",
		"Medal8",
		"Medal9",
		"Medal10",
		"MaskSex"};
	
	/// <summary>
	/// 匹配属性设置称号
	/// </summary>
	public void FitAttribute(string attr)
	{
		if (m_AffectTitleAttrs.Contains(attr)) {
			SetPlayerTitle();	
		}
	}
	
	/// <summary>
	/// Rebuilds at most once per call, stopping at the first name in the list that affects the
	/// plate. An empty list does nothing.
	/// </summary>
	public void FitAttribute(List<string> attrList){
		for (int i = 0; i < attrList.Count; i++) {
			if(m_AffectTitleAttrs.Contains(attrList[i])){
				SetPlayerTitle();
				break;
			}
		}
	}
	
	/// <summary>
	/// Lays out the top row from right to left around the VIP badge at local origin: the name sits
	/// left of the badge, and the level sits left of the name with a 0.2 gap. Then the guild and
	/// couple rows, Momo badge, mask-sex icon, wedding and team markers, and medals are set. When
	/// there is no VIP, viplevelSize stays zero, so the name's right edge lands on the origin.
	/// </summary>
	public void SetPlayerTitle()
	{
		//VIPXSize由于SetPlayerNameTitle需要确定位置，这里需要储存要用到的大小数据
		Vector3 viplevelSize = Vector3.zero;
		//设置VIP等级图
		if (OwnPlayer.PlayerAttr.AttrData.IsVip) {
			m_VipLevelSprite.sprite = CommonUI.Instance.GetVipSmallSprite(OwnPlayer.PlayerAttr.AttrData.IsVip, OwnPlayer.PlayerAttr.AttrData.VipLevel);
			m_VipLevelSprite.gameObject.SetActive(true);
			
			// Renderer bounds are in world space. Converting them to the sprite's local space and
			// multiplying by localScale gives the width in the parent's units, which localPosition
			// uses. The same measuring pattern repeats for every piece below.
			Bounds vipLevelSpriteBounds = InverseTransformBounds(m_VipLevelSprite.transform, m_VipLevelSprite.renderer.bounds);
			viplevelSize = vipLevelSpriteBounds.size;
			viplevelSize = new Vector3(viplevelSize.x*m_VipLevelSprite.transform.localScale.x, viplevelSize.y*m_VipLevelSprite.transform.localScale.y, 0);
			m_VipLevelSprite.transform.localPosition = Vector3.zero;
		}
		else{
			m_VipLevelSprite.transform.localPosition = Vector3.zero;
			m_VipLevelSprite.gameObject.SetActive(false);
		}
		
		//设置玩家姓名
		m_Font.RequestCharactersInTexture(OwnPlayer.PlayerAttr.AttrData.Name);
		// RequestCharactersInTexture runs first so the glyphs are in the font atlas before its
		// texture is bound to the new material.
		Material playerNameMaterial = new Material(m_3DTextShader);
		playerNameMaterial.SetTexture("_MainTex", m_Font.material.mainTexture);
		
		m_PlayerNameTxt.GetComponent<MeshRenderer>().material = playerNameMaterial;
		m_PlayerNameTxt.text = OwnPlayer.PlayerAttr.AttrData.Name;
		// The local player's own name is yellow and other players' names are white. Both the
		// TextMesh colour and the material's _Color are set.
		if (OwnPlayer.IsMainRole) {
			m_PlayerNameTxt.color = Color.yellow;
			playerNameMaterial.SetColor("_Color", Color.yellow);
		}
		else{
			m_PlayerNameTxt.color = Color.white;
			playerNameMaterial.SetColor("_Color", Color.white);
		}
		
		m_PlayerNameTxt.gameObject.SetActive(true);
		Bounds playerNameSpriteBounds = InverseTransformBounds(m_PlayerNameTxt.transform, m_PlayerNameTxt.renderer.bounds);
		Vector3 playerNameSize = playerNameSpriteBounds.size;
		playerNameSize = new Vector3(playerNameSize.x*m_PlayerNameTxt.transform.localScale.x, playerNameSize.y*m_PlayerNameTxt.transform.localScale.y, 0);
		// Places the name so its right edge touches the VIP badge's left edge. Example: VIP width
		// 1 and name width 4 give x = 0 − (0.5 + 2) = −2.5.
		m_PlayerNameTxt.transform.localPosition = m_VipLevelSprite.transform.localPosition - new Vector3(viplevelSize.x/2 + playerNameSize.x/2, 0, 0);
		
		//设置公会和情侣信息
		if (IsInvoking("ExchangeCoupleAndGuildInfo")) {
			CancelInvoke("ExchangeCoupleAndGuildInfo");
		}
		// The non-short-circuit & makes both setters always run, so each row is built or hidden
		// even when the other is missing. Alternation every 10 seconds, with no initial delay,
		// starts only when both rows exist. Otherwise only the existing row stays visible.
		if(SetDanceGroupTitle() & SetCoupleTitle()){
			InvokeRepeating("ExchangeCoupleAndGuildInfo", 0, 10);
		}
		
		
		
		// 玩家等级
		m_Font.RequestCharactersInTexture(SystemTips.GetTipsContent("All_Level") + OwnPlayer.PlayerAttr.AttrData.Level);
		Material playerLevelMaterial = new Material(m_3DTextShader);
		playerLevelMaterial.SetTexture("_MainTex", m_Font.material.mainTexture);
		playerLevelMaterial.SetColor("_Color", Color.yellow);
		
		m_PlayerLevelTxt.GetComponent<MeshRenderer>().material = playerLevelMaterial;
		m_PlayerLevelTxt.text = SystemTips.GetTipsContent("All_Level") + OwnPlayer.PlayerAttr.AttrData.Level;
		m_PlayerLevelTxt.gameObject.SetActive(true);
		Bounds playerLevelSpriteBounds = InverseTransformBounds(m_PlayerLevelTxt.transform, m_PlayerLevelTxt.renderer.bounds);
		Vector3 playerLevelSize = playerLevelSpriteBounds.size;
		playerLevelSize = new Vector3(playerLevelSize.x * m_PlayerLevelTxt.transform.localScale.x, playerLevelSize.y * m_PlayerLevelTxt.transform.localScale.y, 0);
		// Example continuing from above: with a level width of 2, x = −2.5 − (2 + 1 + 0.2) = −5.7.
		m_PlayerLevelTxt.transform.localPosition = m_PlayerNameTxt.transform.localPosition - new Vector3(playerNameSize.x/2 + playerLevelSize.x/2 + 0.2f, 0, 0);
		//设置左侧位置
		float playerInfoGroupXSize = viplevelSize.x + playerNameSize.x + playerLevelSize.x + 0.2f;
		// Example: VIP 1, name 4, level 2 give a group width of 7.2 and a group x of 0.5 − 3.6 =
		// −3.1. The y position is kept.
		m_PlayerInfoGroup.transform.localPosition = new Vector3(viplevelSize.x/2- playerInfoGroupXSize/2, 
			m_PlayerInfoGroup.transform.localPosition.y, 
			0);
		
		//设置陌陌标志
		if (GamePlayer.MainPlayer!=null)
		{
			// For the local player, Momo membership comes from LoginLogic's login data. For
			// everyone else, it comes from the synced attribute fields. In both cases, the badge
			// sits right of the VIP badge.
			if (OwnPlayer.PlayerAttr.AttrData.RoleId == GamePlayer.MainPlayer.PlayerAttr.AttrData.RoleId) {
				if (LoginLogic.loginLogic.MMUseData.IsMMVIP) {
					m_MomoSprite.sprite = LoginLogic.loginLogic.MMUseData.MMVIPLevel == (int)Protocols.EMomoMemberType.Normal || LoginLogic.loginLogic.MMUseData.MMVIPLevel == (int)Protocols.EMomoMemberType.Annual? m_MomoSpriteArr[0] : m_MomoSpriteArr[1];
					m_MomoSprite.gameObject.SetActive(true);
					
					Bounds momoSpriteBounds = InverseTransformBounds(m_MomoSprite.transform, m_MomoSprite.renderer.bounds);
					Vector3 momoSize = momoSpriteBounds.size;
					momoSize = new Vector3(momoSize.x*m_MomoSprite.transform.localScale.x, momoSize.y*m_MomoSprite.transform.localScale.y, 0);
					// Places the badge so its left edge touches the VIP badge's right edge. With
					// no VIP, the left edge is at the origin.
					m_MomoSprite.transform.localPosition = m_VipLevelSprite.transform.localPosition + new Vector3(viplevelSize.x/2 + momoSize.x/2, 0, 0);
				}
				else{
					m_MomoSprite.gameObject.SetActive(false);
				}
			}
			else if (OwnPlayer.PlayerAttr.AttrData.IsMomoMember) {
				m_MomoSprite.sprite = OwnPlayer.PlayerAttr.AttrData.MomoMemberLevel == (int)Protocols.EMomoMemberType.Normal || OwnPlayer.PlayerAttr.AttrData.MomoMemberLevel == (int)Protocols.EMomoMemberType.Annual? m_MomoSpriteArr[0] : m_MomoSpriteArr[1];
				m_MomoSprite.gameObject.SetActive(true);
				
				Bounds momoSpriteBounds = InverseTransformBounds(m_MomoSprite.transform, m_MomoSprite.renderer.bounds);
				Vector3 momoSize = momoSpriteBounds.size;
				momoSize = new Vector3(momoSize.x*m_MomoSprite.transform.localScale.x, momoSize.y*m_MomoSprite.transform.localScale.y, 0);
				m_MomoSprite.transform.localPosition = m_VipLevelSprite.transform.localPosition + new Vector3(viplevelSize.x/2 + momoSize.x/2, 0, 0);
			}
			else{
				m_MomoSprite.gameObject.SetActive(false);
			}
		}
		else
		{
			// With no main player known yet, the Momo badge is always hidden.
			m_MomoSprite.gameObject.SetActive(false);
			Debug.Log("999999999999999999999999999999");
		}
		
		//设置性别标志
		SetMaskSexSprite(playerLevelSize.x);
		
		// Reapplies flags that were set earlier by the wedding and team setters, since this
		// rebuild does not recompute them.
		m_WeddingStatusTxt.gameObject.SetActive(m_WeddingTitleShow);
		
		m_TeamImgRenderer.gameObject.SetActive(m_TeamTitleShow);
		
		
		//设置成就称号
		SetMedalSprite();
	}
	
	/// <summary>
	/// Takes the level text's width and places the icon so its right edge touches the level text's
	/// left edge, with no extra gap. MaskSex None hides the icon.
	/// </summary>
	private void SetMaskSexSprite(float playerLevelXSize) 
	{
		//设置性别标志
		if (OwnPlayer.PlayerAttr.AttrData.MaskSex != Protocols.EMaskSex.None) {
			m_MaskSexSprite.gameObject.SetActive(true);
			m_MaskSexSprite.sprite = CommonUI.Instance.GetMaskSexSprite(OwnPlayer.PlayerAttr.AttrData.MaskSex);
			Bounds maskSexSpriteBounds = InverseTransformBounds(m_MaskSexSprite.transform, m_MaskSexSprite.renderer.bounds);
			Vector3 maskSexSize = maskSexSpriteBounds.size;
			maskSexSize = new Vector3(maskSexSize.x * m_MaskSexSprite.transform.localScale.x, maskSexSize.y * m_MaskSexSprite.transform.localScale.y, 0);
			m_MaskSexSprite.transform.localPosition = m_PlayerLevelTxt.transform.localPosition + new Vector3(-(playerLevelXSize/2 + maskSexSize.x/2), 0, 0);
		}
		else {
			m_MaskSexSprite.gameObject.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Returns whether the player has a dance group, and SetPlayerTitle uses that to decide on row
	/// alternation. The row is laid out from the badge icon at local origin leftwards: guild name,
	/// then job title with a 0.2 gap.
	/// </summary>
	public bool SetDanceGroupTitle()
	{
		if (OwnPlayer.PlayerAttr.AttrData.HasDanceGroup()) {
			
			m_GuildGroup.gameObject.SetActive(true);
			
			m_GuildIconSprite.sprite = m_GuildIconSprites[Mathf.Max(OwnPlayer.PlayerAttr.AttrData.DanceGroupBadgeIndex-1,0)];
			Bounds danceGroupSpriteBounds = InverseTransformBounds(m_GuildIconSprite.transform, m_GuildIconSprite.renderer.bounds);
			Vector3 danceGroupSize = danceGroupSpriteBounds.size;
			danceGroupSize = new Vector3(danceGroupSize.x * m_GuildIconSprite.transform.localScale.x, danceGroupSize.y * m_GuildIconSprite.transform.localScale.y, 0);
			m_GuildIconSprite.transform.localPosition = Vector3.zero;
			
			//s设置公会名称
			m_Font.RequestCharactersInTexture(OwnPlayer.PlayerAttr.AttrData.DanceGroupName);
			Material guildNameMaterial = new Material(m_3DTextShader);
			guildNameMaterial.SetTexture("_MainTex", m_Font.material.mainTexture);
			
			m_GuildNameTxt.GetComponent<MeshRenderer>().material = guildNameMaterial;
			m_GuildNameTxt.text = OwnPlayer.PlayerAttr.AttrData.DanceGroupName;
			m_GuildNameTxt.gameObject.SetActive(true);
			
			m_GuildNameTxt.color = Color.green;
			guildNameMaterial.SetColor("_Color", Color.green);
			
			
			Bounds guildNameSpriteBounds = InverseTransformBounds(m_GuildNameTxt.transform, m_GuildNameTxt.renderer.bounds);
			Vector3 guildNameSize =guildNameSpriteBounds.size;
			guildNameSize = new Vector3(guildNameSize.x * m_GuildNameTxt.transform.localScale.x, guildNameSize.y * m_GuildNameTxt.transform.localScale.y, 0);
			m_GuildNameTxt.transform.localPosition = m_GuildIconSprite.transform.localPosition - new Vector3(danceGroupSize.x/2 + guildNameSize.x/2, 0, 0);
			
			//设置公会工作名称
			m_Font.RequestCharactersInTexture(SystemTips.GetTipsContent("Guild_Default" + OwnPlayer.PlayerAttr.AttrData.DanceGroupJobPosition + "Name"));
			Material guildJobMaterial = new Material(m_3DTextShader);
			guildJobMaterial.SetTexture("_MainTex", m_Font.material.mainTexture);
			
			m_GuildJobTxt.GetComponent<MeshRenderer>().material = guildJobMaterial;
			m_GuildJobTxt.text = SystemTips.GetTipsContent("Guild_Default" + OwnPlayer.PlayerAttr.AttrData.DanceGroupJobPosition + "Name");
			// The job text is hidden for EDGJob None. Its measured width is still added into the
			// group width below.
			m_GuildJobTxt.gameObject.SetActive(OwnPlayer.PlayerAttr.AttrData.DanceGroupJobPosition != Protocols.EDGJob.None);
			
			m_GuildJobTxt.color = Color.white;
			guildJobMaterial.SetColor("_Color", Color.white);
			Bounds guildJobSpriteBounds = InverseTransformBounds(m_GuildJobTxt.transform, m_GuildJobTxt.renderer.bounds);
			Vector3 guildJobXSize =guildJobSpriteBounds.size;
			guildJobXSize = new Vector3(guildJobXSize.x * m_GuildJobTxt.transform.localScale.x, guildJobXSize.y * m_GuildJobTxt.transform.localScale.y, 0);
			m_GuildJobTxt.transform.localPosition = m_GuildNameTxt.transform.localPosition - new Vector3(guildJobXSize.x/2 + guildNameSize.x/2 + 0.2f, 0, 0);
			
			//设置右侧位置
			float guildGroupXSize = danceGroupSize.x + guildNameSize.x + guildJobXSize.x + 0.2f;
			m_GuildGroup.transform.localPosition = new Vector3(danceGroupSize.x/2- guildGroupXSize/2, m_GuildGroup.transform.localPosition.y, 0);
			
			return true;
		}
		else {
			m_GuildGroup.gameObject.SetActive(false);
			return false;
		}
	}
	
	/// <summary>
	/// A CoupleId of 0 means no couple: the row is hidden and false is returned. Otherwise the
	/// lover name is anchored at local origin, the heart icon goes left of it with a 0.2 gap, and
	/// the couple level is placed from the icon's x.
	/// </summary>
	public bool SetCoupleTitle()
	{
		if (OwnPlayer.PlayerAttr.AttrData.CoupleId != 0) {
			
			m_CoupleGroup.gameObject.SetActive(true);
			
			// The lover's name is prefixed with one of two tip strings, chosen by IsMarried.
			string loverName = OwnPlayer.PlayerAttr.AttrData.IsMarried ? SystemTips.GetTipsContent("PlayerTitle_CoupleNameMarried")+OwnPlayer.PlayerAttr.AttrData.LoverName : SystemTips.GetTipsContent("PlayerTitle_CoupleNameNotMarried")+OwnPlayer.PlayerAttr.AttrData.LoverName;
			//设置情侣名称
			m_Font.RequestCharactersInTexture(loverName);
			Material loverNameMaterial = new Material(m_3DTextShader);
			loverNameMaterial.SetTexture("_MainTex", m_Font.material.mainTexture);
			
			m_LoverNameTxt.GetComponent<MeshRenderer>().material = loverNameMaterial;
			m_LoverNameTxt.text = loverName;
			m_LoverNameTxt.gameObject.SetActive(true);
			
			// Pink, from RGB 254, 0, 127 over 255. It is applied to both the TextMesh and its
			// material.
			m_LoverNameTxt.color = new Color(254.0f/255.0f,0.0f,127.0f/255.0f);
			loverNameMaterial.SetColor("_Color", new Color(254.0f/255.0f,0.0f,127.0f/255.0f));
			Bounds loverNameSpriteBounds = InverseTransformBounds(m_LoverNameTxt.transform, m_LoverNameTxt.renderer.bounds);
			Vector3 loverNameSize =loverNameSpriteBounds.size;
			loverNameSize = new Vector3(loverNameSize.x*m_LoverNameTxt.transform.localScale.x, 
				loverNameSize.y*m_LoverNameTxt.transform.localScale.y,
				0);
			
			m_LoverNameTxt.transform.localPosition = Vector3.zero;
			
			//设置爱心Icon
			Bounds loveIconSpriteBounds = InverseTransformBounds(m_LoveIcon.transform, m_LoveIcon.renderer.bounds);
			Vector3 loveIconSize =loveIconSpriteBounds.size;
			loveIconSize = new Vector3(loveIconSize.x*m_LoveIcon.transform.localScale.x, 
				loveIconSize.y*m_LoveIcon.transform.localScale.y,
				0);
			
			m_LoveIcon.transform.localPosition = m_LoverNameTxt.transform.localPosition - new Vector3(loverNameSize.x/2 + loveIconSize.x/2 + 0.2f, 0, 0);
			
			//设置爱心等级
			string coupleLevel = SystemTips.GetTipsContent("All_Level") + OwnPlayer.PlayerAttr.AttrData.CoupleLevel;
			m_Font.RequestCharactersInTexture(coupleLevel);
			Material coupleLevelMaterial = new Material(m_3DTextShader);
			coupleLevelMaterial.SetTexture("_MainTex", m_Font.material.mainTexture);
			
			m_CoupleLevelTxt.GetComponent<MeshRenderer>().material = coupleLevelMaterial;
			m_CoupleLevelTxt.text = coupleLevel;
			m_CoupleLevelTxt.gameObject.SetActive(true);
			
			
			// Cyan, from RGB 62, 213, 234 over 255.
			m_CoupleLevelTxt.color = new Color(62.0f/255.0f,213.0f/255.0f,234.0f/255.0f);
			coupleLevelMaterial.SetColor("_Color", new Color(62.0f/255.0f,213.0f/255.0f,234.0f/255.0f));
			Bounds coupleLevelSpriteBounds = InverseTransformBounds(m_CoupleLevelTxt.transform, m_CoupleLevelTxt.renderer.bounds);
			Vector3 coupleLevelXSize =coupleLevelSpriteBounds.size;
			coupleLevelXSize = new Vector3(coupleLevelXSize.x*m_CoupleLevelTxt.transform.localScale.x, 
				coupleLevelXSize.y*m_CoupleLevelTxt.transform.localScale.y,
				0);
			// Shifts the level left of the icon's x by half the level's own width, keeping the
			// level text's current y position.
			m_CoupleLevelTxt.transform.localPosition = new Vector3(m_LoveIcon.transform.localPosition.x - coupleLevelXSize.x/2 , m_CoupleLevelTxt.transform.localPosition.y, 0);
			
			
			//设置右侧位置
			float coupleGroupXSize = loverNameSize.x + loveIconSize.x + coupleLevelXSize.x + 0.2f;
			// Unlike the guild row, this offset uses half the lover name's width as the anchor
			// term, because the name is the piece at local origin.
			m_CoupleGroup.transform.localPosition = new Vector3(loverNameSize.x/2 - coupleGroupXSize/2,
				m_CoupleGroup.transform.localPosition.y, 
				0);
			return true;
		}
		else {
			m_CoupleGroup.gameObject.SetActive(false);
			return false;
		}
	}
	
	/// <summary>
	/// Only the four named roles show text. Any other status hides it and clears
	/// m_WeddingTitleShow, so the initial m_NormalSize value is never applied. The tip key is
	/// "Wedding_" followed by the enum name, e.g. "Wedding_Bride".
	/// </summary>
	public void SetWeddingStatusTitle(Protocols.EWeddingScenePlayerStatus playerStatus)
	{
		bool show = true;
		int size =   m_NormalSize;
		switch (playerStatus) {
		case Protocols.EWeddingScenePlayerStatus.Bride:
			size = m_LargeSize;
			break;
		case Protocols.EWeddingScenePlayerStatus.Bridesmaid:
			size = m_BigSize;
			break;
		case Protocols.EWeddingScenePlayerStatus.Groom:
			size = m_LargeSize;
			break;
		case Protocols.EWeddingScenePlayerStatus.Groomsman:
			size = m_BigSize;
			break;
		default:
			show = false;
			break;
		}
		
		m_WeddingTitleShow = show;
		if (show) {
			string content = SystemTips.GetTipsContent("Wedding_"+playerStatus);
			//设置婚礼身份
			m_Font.RequestCharactersInTexture(content);
			Material weddingStatusMaterial = new Material(m_3DTextShader);
			weddingStatusMaterial.SetTexture("_MainTex", m_Font.material.mainTexture);
			
			m_WeddingStatusTxt.GetComponent<MeshRenderer>().material = weddingStatusMaterial;
			m_WeddingStatusTxt.text = content;
			
			m_WeddingStatusTxt.fontSize = size;
			m_WeddingStatusTxt.gameObject.SetActive(true);
		}
		else {
			m_WeddingStatusTxt.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// None hides the marker. Team1 and Team2 pick m_TeamSprites[0] and [1]. The choice is stored
	/// in m_TeamTitleShow so later rebuilds keep it.
	/// </summary>
	public void SetTeamStatusTitle(Protocols.TeamId teamId){
		
		bool show = true;
		Sprite sprite = null;
		switch (teamId) {
		case Protocols.TeamId.None:
			show = false;
			break;
		case Protocols.TeamId.Team1:
			sprite = m_TeamSprites[0];
			break;
		case Protocols.TeamId.Team2:
			sprite = m_TeamSprites[1];
			break;
		}
		m_TeamTitleShow = show;
		if(show)
		{
			m_TeamImgRenderer.sprite = sprite;
		}
		
		m_TeamImgRenderer.gameObject.SetActive(show);
	}
	
	/// <summary>
	/// Clears the flag as well as the object, so a later SetPlayerTitle does not show the text
	/// again.
	/// </summary>
	public void HideWeddingStatusTitle()
	{
		m_WeddingTitleShow = false;
		m_WeddingStatusTxt.gameObject.SetActive(false);
	}
	
	public void HideTeamStatusTitle(){
		m_TeamTitleShow = false;
		m_TeamImgRenderer.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Returns the 8 corners of the box by taking every ±half-size combination on x, y and z. When
	/// includePosition is false, the corners are relative to the origin instead of the box's
	/// centre.
	/// </summary>
	private List<Vector3> GetCorners(Bounds obj, bool includePosition = true)
	{
		List<Vector3> corners = new List<Vector3>();
		
		for (int i = -1; i <= 1; i += 2)
		{
			for (int j = -1; j <= 1; j += 2)
			{
				for (int k = -1; k <= 1; k += 2)
				{
					corners.Add((includePosition ? obj.center : Vector3.zero) + new Vector3(obj.size.x / 2 * i, obj.size.y / 2 * j, obj.size.z / 2 * k));
				}
			}
		}
		
		return corners;
	}
	
	/// <summary>
	/// Builds an axis-aligned box in self's local space that encloses the world box. It starts with
	/// a zero-size box at the transformed centre and grows it around each of the 8 transformed
	/// corners. Rotation can therefore make the result larger than the object's true local extent.
	/// </summary>
	Bounds InverseTransformBounds(Transform self, Bounds bounds)
	{
		Vector3 center = self.InverseTransformPoint(bounds.center);
		List<Vector3> corners = GetCorners(bounds);
		Bounds newBounds = new Bounds(center, Vector3.zero);
		
		foreach (var corner in corners)
		{
			newBounds.Encapsulate(self.InverseTransformPoint(corner));
		}
		
		return newBounds;
	}
	
	/// <summary>
	/// Gathers all ten medal slots, sorts them, keeps the first m_MaxMedalQuantity, drops zeros,
	/// fills the pooled views in order, and spaces the shown views 0.6 apart.
	/// </summary>
	private void SetMedalSprite()
	{
		//当有多个Meadl 的时候要从这里排序
		List<int> medalIdList = new List<int>();
		
		PlayerAttrData playAttrData = OwnPlayer.PlayerAttr.AttrData;
		medalIdList.Add(playAttrData.Medal1);
		medalIdList.Add(playAttrData.Medal2);
		medalIdList.Add(playAttrData.Medal3);
		medalIdList.Add(playAttrData.Medal4);
		medalIdList.Add(playAttrData.Medal5);
		medalIdList.Add(playAttrData.Medal6);
		medalIdList.Add(playAttrData.Medal7);
		medalIdList.Add(playAttrData.Medal8);
		medalIdList.Add(playAttrData.Medal9);
		medalIdList.Add(playAttrData.Medal10);
		
		// Orders empty slots (0) after filled ones, and filled ones by descending
		// MedalEntry.Priority. Ids with no entry in AchievementLogic sort after ids that have one.
		medalIdList.Sort(delegate(int a1, int a2) {
			if (a1 == 0 && a2!=0) {
				return 1;
			}
			else if(a1!=0 && a2==0){
				return -1;
			}
			else if(a1!=0 && a2!=0){
				StaticData.MedalEntry a1C = AchievementLogic.Instance.GetMedalEntryById(a1);
				StaticData.MedalEntry a2C = AchievementLogic.Instance.GetMedalEntryById(a2);		
				if(a1C == null || a2C ==null){
					if(a1C == null){
						return a2C == null ? 0 : 1;
					}else if(a2C == null){
						return -1;
					}else{
						return 0;
					}
				}
				return a2C.Priority - a1C.Priority;
			}
			return 0;
		});
		
		List<int> dealMedalIdList = new List<int>();
		//优先显示数值大的东西，一般该数值都是优先级
		int startIndex = Mathf.Max(0, medalIdList.Count - m_MaxMedalQuantity);
		for (int i = 0; i < medalIdList.Count-startIndex; i++) {
			if (medalIdList[i] != 0) {
				dealMedalIdList.Add(medalIdList[i]);
			}
		}
		
		
		List<MedalItem> shownMedals = new List<MedalItem> ();
		int shownCount = 0;
		for (int i = 0; i < dealMedalIdList.Count; i++) {
			// Stops once every pooled view is used, so the pool size also caps the count.
			if (shownCount >= m_MedalSprites.Length) {
				break;
			}
			if (dealMedalIdList[i] > 0) {
				m_MedalSprites[shownCount].Init(dealMedalIdList[i]);
				m_MedalSprites[shownCount].SetViewVisible(true);
				shownMedals.Add(m_MedalSprites[shownCount]);	
				shownCount++;
			}
		}
		if (shownCount < m_MedalSprites.Length) {
			for (int i = shownCount; i < m_MedalSprites.Length; i++) {
				m_MedalSprites[i].gameObject.SetActive (false);
			}
		}
		
		
		if (shownMedals.Count > 0) {
			float medalDistance = 0.6f;
			// Offsets are (i − count/2) × 0.6 with integer division. Three medals give −0.6, 0,
			// 0.6; four give −1.2, −0.6, 0, 0.6.
			int middleIndex = shownMedals.Count/2; 
			for (int i = 0; i < shownMedals.Count; i++) {
				
				Vector3 pos = new Vector3(0, shownMedals[i].transform.localPosition.y, 0);
				pos.x += (i-middleIndex) * medalDistance;
				shownMedals[i].transform.localPosition = pos;
				shownMedals[i].gameObject.SetActive(true);	
			}
		}
	}
	
	/// <summary>
	/// Flips the couple row, then sets the guild row to the opposite of the couple row's new state.
	/// Both rows start visible after a rebuild, so the first tick leaves only the guild row shown,
	/// and each later tick swaps them.
	/// </summary>
	private void ExchangeCoupleAndGuildInfo()
	{
		m_CoupleGroup.gameObject.SetActive(!m_CoupleGroup.gameObject.activeSelf);
		m_GuildGroup.gameObject.SetActive(!m_CoupleGroup.gameObject.activeSelf);
	}
	
	/// <summary>
	/// Runs once. Boys get a uniform scale of 0.2 divided by GlobalDefine.s_RoleManScale; everyone
	/// else gets 0.2. Nothing is changed if OwnPlayer or its PlayerAttr is not set by then.
	/// </summary>
	void Start() {
		if (OwnPlayer != null && OwnPlayer.PlayerAttr != null) {
			if (OwnPlayer.PlayerAttr.AttrData.IsBoy()) {
				transform.localScale = new Vector3(0.2f/GlobalDefine.s_RoleManScale, 0.2f/GlobalDefine.s_RoleManScale, 0.2f/GlobalDefine.s_RoleManScale);
			}else{
				transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
			}  
		}
	}
}
