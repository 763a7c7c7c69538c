//==============================================================================
// Main
//==============================================================================
public partial class RMScript : RandomMap 
{

	//==============================================================================
	// functions wrapping trigger effects for easier lookup
	//==============================================================================	
	
	public void TriggerEffect_AICreateDefendPlan(int armyPlayerID, int armyID, string strPlanName, string strPos, float engageRange, int evaluationFrequency, float gatherDist)
	{
		// The army is addressed by its owning player plus army ID, and the area is a position
		// string. Like every wrapper here, this adds the effect by its display name and then
		// writes each parameter under a string key, which the compiler cannot check.
		AddTriggerEffect("AI Create Defend Plan");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		SetTriggerEffectParam("PlanName", strPlanName, false);
		SetTriggerEffectParam("Area", strPos, false);
		SetTriggerEffectParamFloat("EngageRange", engageRange, false);
		SetTriggerEffectParamInt("EvaluationFrequency", evaluationFrequency, false);
		SetTriggerEffectParamFloat("GatherDistance", gatherDist, false);
	}
	
	public void TriggerEffect_QuestVarEcho(string strQuestVar)
	{
		// Takes only the quest variable's name and adds no value or operator parameter.
		AddTriggerEffect("Quest Var Echo");
		SetTriggerEffectParam("QVName", strQuestVar, false);
	}
	
	public void TriggerEffect_QuestVarModify(string strQuestVar, string strOp, int val) 
	{
		// The operator is a plain string stored under "Oper", so no set of operators is enforced
		// here; the operand is always an integer.
		AddTriggerEffect("Quest Var Modify");
		SetTriggerEffectParam("QVName", strQuestVar, false);
		SetTriggerEffectParam("Oper", strOp, false);
		SetTriggerEffectParamInt("Value", val, false);
	}
	
	public void TriggerEffect_QuestVarSet(string strQuestVar, int val)
	{
		// Writes an integer value directly; for arithmetic on the current value, use the "Quest
		// Var Modify" wrapper above.
		AddTriggerEffect("Quest Var Set");
		SetTriggerEffectParam("QVName", strQuestVar, false);
		SetTriggerEffectParamInt("Value", val, false);
	}
	
	public void TriggerEffect_QuestObjectiveFail(int questID, string strObjectiveName) 
	{
		// Has the same two parameters as the Complete wrapper below; the two differ only in the
		// effect name.
		AddTriggerEffect("Quest Objective : Fail");
		SetTriggerEffectParamInt("QuestID", questID, false);
		SetTriggerEffectParam("ObjectiveName", strObjectiveName, false);
	}
	
	public void TriggerEffect_QuestObjectiveComplete(int questID, string strObjectiveName)
	{
		// The quest is identified by its integer ID, and the objective by name within that quest.
		AddTriggerEffect("Quest Objective : Complete");
		SetTriggerEffectParamInt("QuestID", questID, false);
		SetTriggerEffectParam("ObjectiveName", strObjectiveName, false);
	}
	
	public void TriggerEffect_ForbidAndDisableUnit(int playerID, string strUnit)
	{
		// Mirrors the "Unforbid and Enable Unit" wrapper further down, with the same keys; the
		// proto unit is given by name, not by ID.
		AddTriggerEffect("Forbid and Disable Unit");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParam("ProtoUnit", strUnit, false);
	}
	
	public void TriggerEffect_ModifyUnit(int unitID, ModifyProtoUnitFields field, float delta)
	{
		// Targets one placed unit through SetTriggerEffectParamUnit, unlike the proto-unit variant
		// below, which targets a player's unit type. The enum field is cast to int because the
		// parameter is stored as an integer.
		AddTriggerEffect("Modify Unit");
		SetTriggerEffectParamUnit("SrcObject", unitID, false);
		SetTriggerEffectParamInt("Field", (int)field, false);
		SetTriggerEffectParamFloat("Delta", delta, false);
	}
	
	public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field, float delta)
	{
		// The short overload always passes "Absolute" as the relativity, so callers that need any
		// other mode must use the five-argument form.
		TriggerEffect_ModifyProtounit(playerID, strUnit, field, delta, "Absolute");
	}

	public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, ModifyProtoUnitFields field, float delta, string strRelativity)
	{
		AddTriggerEffect("Modify ProtoUnit");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParam("ProtoUnit", strUnit, false);
		SetTriggerEffectParamInt("Field", (int)field, false);
		SetTriggerEffectParamFloat("Delta", delta, false);
		// Relativity travels as free text; this class only ever supplies "Absolute" itself,
		// through the overload above.
		SetTriggerEffectParam("Relativity", strRelativity, false);
	}
	
	public void TriggerEffect_UnforbidAndEnableUnit(int playerID, string strUnit)
	{
		// Has the same keys as the forbid wrapper, so the two can be paired on one player and unit
		// string to undo each other's setting.
		AddTriggerEffect("Unforbid and Enable Unit");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParam("ProtoUnit", strUnit, false);
	}
	
	public void TriggerEffect_SetPlayerDefeated(int playerID)
	{
		// This effect and the two destroy effects below use the key "Player", not "PlayerID" as
		// most other wrappers do, so the keys cannot be merged into one helper.
		AddTriggerEffect("Set Player Defeated");
		SetTriggerEffectParamInt("Player", playerID, false);
	}
	
	public void TriggerEffect_PlayerDestroyAllUnits(int playerID)
	{
		// Takes only the player; no unit type or area narrows which units are targeted.
		AddTriggerEffect("Player Destroy All Units");
		SetTriggerEffectParamInt("Player", playerID, false);
	}

	public void TriggerEffect_PlayerDestroyAllBuildings(int playerID)
	{
		// Has the same shape as the destroy-all-units wrapper, with only the effect name changed.
		AddTriggerEffect("Player Destroy All Buildings");
		SetTriggerEffectParamInt("Player", playerID, false);
	}
	
	public void TriggerEffect_FlareMinimap(int playerID, float duration, string strPos, string strFlashBool)
	{
		// Both the position and the flash switch are passed as strings, so a boolean arrives here
		// already turned into text.
		AddTriggerEffect("Flare Minimap");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParamFloat("Duration", duration, false);
		SetTriggerEffectParam("Position", strPos, false);
		SetTriggerEffectParam("Flash", strFlashBool, false);
	}
	
	public void TriggerEffect_FlashUI(string strName, int flashLimit, float colorR, float colorG, float colorB)
	{
		// The colour is sent as three separate float channels, not as one packed value.
		AddTriggerEffect("Flash UI");
		SetTriggerEffectParam("Name", strName, false);
		SetTriggerEffectParamInt("FlashLimit", flashLimit, false);
		SetTriggerEffectParamFloat("ColorR", colorR, false);
		SetTriggerEffectParamFloat("ColorG", colorG, false);
		SetTriggerEffectParamFloat("ColorB", colorB, false);
	}
	
	public void TriggerEffect_CounterAddTimer(string strName, int startTime, int endTime, string strMsg, int eventID)
	{
		// Start and stop times are integers under the keys "Start" and "Stop". The event ID is
		// written as a plain integer alongside the message text.
		AddTriggerEffect("Counter:Add Timer");
		SetTriggerEffectParam("Name", strName, false);
		SetTriggerEffectParamInt("Start", startTime, false);
		SetTriggerEffectParamInt("Stop", endTime, false);
		SetTriggerEffectParam("Msg", strMsg, false);
		SetTriggerEffectParamInt("Event", eventID, false);
	}

	public void TriggerEffect_SetLighting(string setName, float fadeTime) 
	{
		// The lighting set is chosen by name; the fade time is a float.
		AddTriggerEffect("Set Lighting");
		SetTriggerEffectParam("SetName", setName, false);
		SetTriggerEffectParamFloat("FadeTime", fadeTime, false);
	}

	public void TriggerEffect_ArmyBuildBuilding(int armyPlayerID, int armyID, string strUnit, string strPos) 
	{
		// The building type and the destination point are both strings, the second under
		// "DstPoint".
		AddTriggerEffect("Army Build Building");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		SetTriggerEffectParam("ProtoUnit", strUnit, false);
		SetTriggerEffectParam("DstPoint", strPos, false);
	}
	
	public void TriggerEffect_ArmyFlash(int armyPlayerID, int armyID, float duration)
	{
		// Only the army and a float duration are sent.
		AddTriggerEffect("Army Flash");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		SetTriggerEffectParamFloat("Duration", duration, false);
	}

	public void TriggerEffect_ArmyConvert(int armyPlayerID, int armyID, int playerIDConvert)
	{
		// Two player IDs are involved: armyPlayerID identifies the army's owner, while
		// playerIDConvert is written under "PlayerID" as the player the army is converted to.
		AddTriggerEffect("Army Convert");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		SetTriggerEffectParamInt("PlayerID", playerIDConvert, false);
	}
	
	public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove)
	{
		// The attack-move switch is a string. This overload writes no "EventID" key; use the one
		// below when an event should be tied to the move.
		AddTriggerEffect("Army Move");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		SetTriggerEffectParam("DstPoint", strDestPos, false);
		SetTriggerEffectParam("AttackMove", strBoolAttackMove, false);
	}
	
	public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove, int eventID)
	{
		// Identical to the four-argument overload except for the extra "EventID" integer written
		// last.
		AddTriggerEffect("Army Move");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		SetTriggerEffectParam("DstPoint", strDestPos, false);
		SetTriggerEffectParam("AttackMove", strBoolAttackMove, false);
		SetTriggerEffectParamInt("EventID", eventID, false);
	}
	
	public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, string strBoolClear)
	{
		// Forwards with a heading of 0, so units deployed through this overload always get heading
		// 0.
		TriggerEffect_ArmyDeploy(armyPlayerID, armyID, strUnit, strPos, count, 0, strBoolClear);
	}
	
	public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, int heading, string strBoolClear)
	{
		// Writes "Heading" on every call, including the 0 supplied by the short overload, and
		// sends the clear switch as a string.
		AddTriggerEffect("Army Deploy");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		SetTriggerEffectParam("ProtoName", strUnit, false);
		SetTriggerEffectParam("Location", strPos, false);
		SetTriggerEffectParamInt("Count", count, false);
		SetTriggerEffectParamInt("Heading", heading, false);
		SetTriggerEffectParam("Clear", strBoolClear, false);
	}
	
	public void TriggerEffect_ArmySetStance(int armyPlayerID, int armyID, string stanceStr)
	{
		// The stance is free text under "Stance".
		AddTriggerEffect("Army Set Stance");
		SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
		SetTriggerEffectParam("Stance", stanceStr, false);
	}
	
	public void TriggerEffect_Diplomacy(int player1ID, string strStatus, int player2ID)
	{
		// Has the same three keys as "Diplomacy One Way" below; the two differ only in the effect
		// name.
		AddTriggerEffect("Diplomacy");
		SetTriggerEffectParamInt("Player1", player1ID, false);
		SetTriggerEffectParam("Status", strStatus, false);
		SetTriggerEffectParamInt("Player2", player2ID, false);
	}

	public void TriggerEffect_DiplomacyOneWay(int player1ID, string strStatus, int player2ID)
	{
		// The argument order mirrors the effect's layout: first player, status string, second
		// player.
		AddTriggerEffect("Diplomacy One Way");
		SetTriggerEffectParamInt("Player1", player1ID, false);
		SetTriggerEffectParam("Status", strStatus, false);
		SetTriggerEffectParamInt("Player2", player2ID, false);
	}
	
	public void TriggerEffect_GrantResources(int playerID, string strResource, int amount)
	{
		// The resource is given by name under "ResName", and the amount is an integer.
		AddTriggerEffect("Grant Resources");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParam("ResName", strResource, false);
		SetTriggerEffectParamInt("Amount", amount, false);
	}
	
	public void TriggerEffect_RevealerCreate(int playerID, string strRevealerName, string strPos, float distLOS, string strBoolBlackmapOnly)
	{
		// The revealer is created under a name, which "Revealer : Set Active State" later uses to
		// find it, so both calls must use the same string.
		AddTriggerEffect("Revealer : Create");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParam("RevealerName", strRevealerName, false);
		SetTriggerEffectParam("RevealerLoc", strPos, false);
		SetTriggerEffectParamFloat("RevealerLOS", distLOS, false);
		SetTriggerEffectParam("BlackmapOnly", strBoolBlackmapOnly, false);
	}
	
	public void TriggerEffect_RevealerSetActiveState(string strRevealerName, string strBool)
	{
		// Looks the revealer up by the name given at creation; the active state is a boolean
		// passed as a string.
		AddTriggerEffect("Revealer : Set Active State");
		SetTriggerEffectParam("RevealerName", strRevealerName, false);
		SetTriggerEffectParam("ActiveState", strBool, false);
	}
	
	public void TriggerEffect_AIFunc(int playerID, string strFuncName, int parameter)
	{
		// Calls an AI function by name with a single integer argument.
		AddTriggerEffect("AI Func");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParam("FnName", strFuncName, false);
		SetTriggerEffectParamInt("Parameter", parameter, false);
	}
	
	public void TriggerEffect_UnitCreateMulti(int playerID, string strUnit, string strPos, int count, int heading)
	{
		// Differs from "Unit Create" below by also writing "Count" and "Heading"; both use
		// "ProtoName" and "Location".
		AddTriggerEffect("Unit Create Multi");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParam("ProtoName", strUnit, false);
		SetTriggerEffectParam("Location", strPos, false);
		SetTriggerEffectParamInt("Count", count, false);
		SetTriggerEffectParamInt("Heading", heading, false);
	}
	
	public void TriggerEffect_UnitCreate(int playerID, string strUnit, string strPos)
	{
		// Writes no count or heading, unlike the multi variant above.
		AddTriggerEffect("Unit Create");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParam("ProtoName", strUnit, false);
		SetTriggerEffectParam("Location", strPos, false);
	}
	
	public void TriggerEffect_SetTechStatus(int playerID, int techID, int statusToSet)
	{
		// Player, tech and status are all integers; no mapping of status numbers is defined here.
		AddTriggerEffect("Set Tech Status");
		SetTriggerEffectParamInt("PlayerID", playerID, false);
		SetTriggerEffectParamInt("TechID", techID, false);
		SetTriggerEffectParamInt("Status", statusToSet, false);
	}
	
	public void TriggerEffect_FireEvent(int triggerID)
	{
		// The argument is named triggerID but is written under the key "EventID".
		AddTriggerEffect("Fire Event");
		SetTriggerEffectParamInt("EventID", triggerID, false);
	}
	
	public void TriggerEffect_RenderFogBlackMap(string boolShowFog, string boolShowBlackMap)
	{
		// Fog and black map are switched separately, each through a string-encoded boolean.
		AddTriggerEffect("Render Fog/Black Map");
		SetTriggerEffectParam("Fog", boolShowFog, false);
		SetTriggerEffectParam("Black", boolShowBlackMap, false);
	}
	
	public void TriggerEffect_PlaySoundSet(string strSetName)
	{
		// Takes only the sound set's name.
		AddTriggerEffect("Play SoundSet");
		SetTriggerEffectParam("SetName", strSetName, false);
	}
	
	public void TriggerEffect_AttachEffect(int unitID, string filename)
	{
		// Targets a single unit through the unit setter, like "Modify Unit", and names the effect
		// file as a string.
		AddTriggerEffect("Attach Effect");
		SetTriggerEffectParamUnit("SrcObject", unitID, false);
		SetTriggerEffectParam("Filename", filename, false);
	}
	

	//==============================================================================
	// Main
	//==============================================================================
	public override void Main()
	{
		//==============================================================================
		// Retriving Settings
		//==============================================================================
		UtilsGT_PreInit();

		// Progress fractions passed to SetStatusText rise from 0.01 to 1.00 over Main, marking
		// each generation stage.
		SetStatusText("", 0.01f);
		
		// The current field value is passed as the fallback, so when no "mapSize" setting exists,
		// m_MapSize stays unchanged.
		m_MapSize = VariableGet("mapSize", m_MapSize);
		
		// The comparison ignores case, so "small" and "SMALL" both match. Any value other than
		// Small or Large leaves the default m_PlayerTiles and m_MapSizeMultiplier in place.
		if (string.Compare(m_MapSize, "Small", true) == 0)
		{
			m_PlayerTiles = m_PlayerTilesS;
			m_MapSizeMultiplier = m_MapSizeMultiplierS;
		}
		else if (string.Compare(m_MapSize, "Large", true) == 0)
		{
			m_PlayerTiles = m_PlayerTilesL;
			m_MapSizeMultiplier = m_MapSizeMultiplierL;
		}

		//==============================================================================
		// map setup
		//==============================================================================
		
		int mapSideLength = (int)(2*System.Math.Sqrt(m_PlayerTiles));
		// The side length is twice the square root of m_PlayerTiles, truncated to int; for
		// example, 10000 tiles gives 2*100 = 200, so the map is 200 x 200.
		Info("Map size=" + mapSideLength + "m x " + mapSideLength + "m");
		// The map is sized first, before terrain and water setup, because everything below is laid
		// out on it.
		SetMapSize(mapSideLength, mapSideLength);
		GetTerrain(m_DefaultTerrain);
		// The whole map starts as water, so land exists only where the island and quest areas
		// below are built.
		InitializeAsWater(waterType, 5, 2);
		SetMapType(m_MapType);
		
		SetStatusText("", 0.10f);

		//==============================================================================
		// constraints
		//==============================================================================
		
		// Classes.
		Class classPlayer = new Class("player");
		// Each class is a named tag. Areas join one through AddToClass, and the class-distance
		// constraints below then measure against every member.
		Class classCliff = new Class("cliff");
		Class classForest = new Class("forest");
		Class classWater = new Class("Water");
		Class classQuestTargets = new Class("questTargets");
		Class classHill = new Class("hill");
		Class classPlayerIsland = new Class("player island");
		// Constraints.
		Constraint avoidAll = new ClassDistanceConstraint("avoid all", Class.All, 2);
		// avoidWater and landConstraint use the same terrain and distance but inverted flags; fish
		// placement below uses landConstraint.
		Constraint avoidWater = new TerrainDistanceConstraint("avoid water", "Land", false, 3);
		// A larger 15 margin from water, applied only to Quest_Area_A's quest target further down.
		Constraint avoidWaterQuestTarget = new TerrainDistanceConstraint("avoid water quest target", "Land", false, 15);
		Constraint avoidForest = new ClassDistanceConstraint("avoid forest", classForest, 5);
		Constraint landConstraint = new TerrainDistanceConstraint("land constraint", "Land", true, 3);
		Constraint avoidPlayer = new ClassDistanceConstraint("keep away from the player", classPlayer, 35);
		Constraint questTargetConstraint = new ClassDistanceConstraint("quest target constraint", classQuestTargets, 5);
		Constraint avoidCliffs = new ClassDistanceConstraint("avoid cliffs", classCliff, 5);
		Constraint avoidPlayerIsland = new ClassDistanceConstraint("avoid playerIsland", classPlayerIsland, 15);
		// Interaction constraints
		Constraint stayInForest = new TypeDistanceConstraint("forest", "resource", 4);
		// Forest areas stay 40 apart from one another, because every forest built below joins
		// classForest and carries this constraint.
		Constraint forestObjConstraint = new ClassDistanceConstraint("forest vs forest", classForest, 40.0f);	
		Constraint goldConstraint = new TypeDistanceConstraint("gold vs gold", "MineGold", 75);
		Constraint stoneConstraint = new TypeDistanceConstraint("stone vs stone", "MineStone", 75);
		Constraint deerConstraint = new TypeDistanceConstraint("deer vs deer", huntableType, 25.0f);
		Constraint deerUnderGold = new TypeDistanceConstraint("deer vs gold", "gold", 5.0f);
		// These deer constraints set a buffer of 10 on top of their base distances of 5 or 6.
		deerUnderGold.SetBufferDistance(10);
		Constraint deerUnderStone = new TypeDistanceConstraint("deer vs stone", "stone", 5.0f);
		deerUnderStone.SetBufferDistance(10);
		Constraint deervsTree = new TypeDistanceConstraint("deer vs tree", "tree", 6.0f);
		deervsTree.SetBufferDistance(10);
		Constraint shorelineFish = new TypeDistanceConstraint("fish vs fish", "Resource_Fish", 30);
		// A maximum-distance constraint; shallow fish get it and deep fish do not, which is the
		// only difference between the two fish definitions.
		Constraint shorelineFishConstraint = new TerrainMaxDistanceConstraint("fish Near Shore", "Land", true, 6.0f);
		Constraint berryConstraint = new TypeDistanceConstraint("berry vs berry", "BerryBush", 40);
		Constraint berryShadowConstraint = new ClassDistanceConstraint("berry vs forest", classForest, 4);
		Constraint hillConstraint = new ClassDistanceConstraint("hill v hill", classHill, 25.0f);
		Constraint predatorConstraint = new TypeDistanceConstraint("predator vs predator", predatorType, 80);
		Constraint predatorForest = new ClassDistanceConstraint("predator vs forest", classForest, 10);
		Constraint dangerousConstraint = new TypeDistanceConstraint("dangerous vs dangerous", dangerousType, 60);
		Constraint dangerousForest = new ClassDistanceConstraint("dangerous vs forest", classForest, 10);

		// All classes and constraints now exist, so the area and object code below only attaches
		// them.
		SetStatusText("", 0.30f);
		
		//==============================================================================
		// Main island
		//==============================================================================
		
		Area mainIsland = new Area("north island");
		// The main landmass takes 0.19 of the map and is set to sit near the north-east corner, at
		// (0.9, 0.9).
		mainIsland.SetSize(0.19f, 0.19f);
		mainIsland.SetBaseHeight(4.0f);
		mainIsland.SetHeightBlend(3);
		mainIsland.SetMix(baseMix);
		mainIsland.SetMinBlobs(3);
		mainIsland.SetMaxBlobs(5);
		mainIsland.SetMinBlobDistance(20f);
		mainIsland.SetMaxBlobDistance(30f);
		// Northeast influence weighting
		mainIsland.AddInfluenceSegment(1.0f, 0.75f, 0.75f, 1.0f);
		// Northeast
		mainIsland.SetLocation(0.9f, 0.9f);
		mainIsland.SetCoherence(0.6f);
		mainIsland.SetSmoothDistance(15);
		// The island may ignore the world circle, so its blobs can reach the map corner.
		mainIsland.SetObeyWorldCircleConstraint(false);
		// The main island is built before players are placed, so it does not depend on player
		// locations.
		mainIsland.Build();

		//==============================================================================
		// Player placement constraints
		//==============================================================================
		SetPlacementTeam(0);
		// Players must be placed before the island loop, because each island is positioned with
		// SetToPlayerLoc.
		SetPlacementSection(0.65f, 0.85f);
		PlacePlayersCircular(0.30f, 0.30f, 0.0f);
		
		float playerIslandSize = 0.045f;
		int playerPosition = 1;
		
		//==============================================================================
		// player island
		//==============================================================================
		for(int i=1; i < cNumberPlayers;++i) {
			// Only human players get an island. playerPosition counts humans, not slots, so humans
			// in slots 1 and 3 get "Player1" and "Player2".
			if (IsPlayerHuman(i)) {
				
				Area playerIsland = new Area("Player"+playerPosition);
				playerIsland.SetAsPlayersArea(i);
				playerIsland.SetSize(playerIslandSize, playerIslandSize);
				playerIsland.AddToClass(classPlayer);
				playerIsland.AddToClass(classPlayerIsland);
				playerIsland.SetBaseHeight(4.0f);
				playerIsland.SetHeightBlend(3);
				playerIsland.SetMix(baseMix);
				playerIsland.SetMinBlobs(2);
				playerIsland.SetMaxBlobs(3);
				playerIsland.SetMinBlobDistance(10);
				playerIsland.SetMaxBlobDistance(15);
				playerIsland.SetSmoothDistance(10);
				playerIsland.SetCoherence(0.7f);
				// Every island also joins classPlayerIsland, so this constraint keeps islands 15
				// apart from one another.
				playerIsland.AddConstraint(avoidPlayerIsland);
				playerIsland.SetToPlayerLoc(i);
				// Build failures are not reported, so a player may end up without an island.
				playerIsland.SetWarnFailure(false);
				playerIsland.SetQuest(true);
				playerIsland.Build();
				// Quest target calls find the area by its name string, which must match the Area
				// name built above.
				SetQuestTargetPlaceAtCenter("Player"+playerPosition, true);
				AddQuestTargetConstraint("Player"+playerPosition, avoidWater);
				++playerPosition;
			}
		}

		SetStatusText("", 0.40f);		
		//==============================================================================
		// quest areas
		//==============================================================================
		
		Area questTargetA = new Area("Quest_Area_A");
		// This area is given the base terrain and height, unlike quest areas B to E, which set
		// only size, location and coherence.
		questTargetA.SetQuest(true);
		questTargetA.SetMix(baseMix);
		questTargetA.SetBaseHeight(4.0f);
		questTargetA.SetHeightBlend(3);
		questTargetA.SetSize(0.038f, 0.038f);
		questTargetA.SetLocation(0.75f, 0.2f);
		questTargetA.SetMinBlobs(2);
		questTargetA.SetMaxBlobs(3);
		questTargetA.SetMinBlobDistance(10);
		questTargetA.SetMaxBlobDistance(15);
		questTargetA.SetSmoothDistance(5);
		questTargetA.SetCoherence(0.7f);
		questTargetA.Build();
		questTargetA.SetLocation(0.76f, 0.2f);
		
		//==============================================================================
		// quest areas
		//==============================================================================			

		Area questTargetB = new Area("Quest_Area_B");
		questTargetB.SetQuest(true);
		// Each of quest areas B to E has a fixed size of 400 tiles, used as both the minimum and
		// maximum fraction.
		questTargetB.SetSize(RandomMap.AreaTilesToFraction(400), RandomMap.AreaTilesToFraction(400));
		questTargetB.SetLocation(0.8f, 0.8f);
		questTargetB.SetCoherence(1.0f);
		questTargetB.Build();
		
		Area questTargetC = new Area("Quest_Area_C");
		questTargetC.SetQuest(true);
		questTargetC.SetSize(AreaTilesToFraction(400), AreaTilesToFraction(400));
		questTargetC.SetLocation(0.5f, 0.5f);
		questTargetC.SetCoherence(1.0f);
		questTargetC.Build();
		
		Area questTargetD = new Area("Quest_Area_D");
		questTargetD.SetQuest(true);
		questTargetD.SetSize(AreaTilesToFraction(400), AreaTilesToFraction(400));
		questTargetD.SetLocation(0.1f, 0.1f);
		questTargetD.SetCoherence(1.0f);
		questTargetD.Build();
		
		Area questTargetE = new Area("Quest_Area_E");
		questTargetE.SetQuest(true);
		questTargetE.SetSize(AreaTilesToFraction(400), AreaTilesToFraction(400));
		questTargetE.SetLocation(0.5f, 0.25f);
		questTargetE.SetCoherence(1.0f);
		questTargetE.Build();		

		// A water margin of 15 applies only to Quest_Area_A's target; the player islands use
		// avoidWater's 3.
		AddQuestTargetConstraint("Quest_Area_A", avoidWaterQuestTarget);
		
		//==============================================================================
		// quest targets area
		//==============================================================================		
		
		PlaceExternalObjects(classQuestTargets, 0);
		
		// Runs after the external quest objects are placed and before the remaining content,
		// matching UtilsGT_PreInit at the top of Main.
		UtilsGT_Init();
		
		//==============================================================================
		// create player forest
		//==============================================================================		
		SetStatusText("", 0.50f);
		// The counter restarts at 1 and the same human-only test repeats, so position n again
		// names the island built for the same player.
		playerPosition = 1;
		for(int i=1; i < cNumberPlayers;++i) {
		
			if (IsPlayerHuman(i)) {

				// The forest is created as a child of that player's island, found by name. This
				// relies on both loops numbering the humans in the same order.
				Area playerForest = FindArea("Player"+playerPosition).CreateChildArea("playerForest"+playerPosition);
				playerForest.SetWarnFailure(false);
				// Each player forest gets between 150 and 250 tiles.
				playerForest.SetSize(AreaTilesToFraction(150), AreaTilesToFraction(250));
				playerForest.SetForestType(forestType);
				playerForest.SetForestDensity(1.0f);
				playerForest.SetForestClumpiness(0.4f);
				playerForest.SetForestUnderbrush(0.0f);
				playerForest.SetMinBlobs(2);
				playerForest.SetMaxBlobs(4);
				playerForest.SetMinBlobDistance(5);
				playerForest.SetMaxBlobDistance(20);
				playerForest.SetCoherence(0.5f);
				playerForest.SetSmoothDistance(5);
				playerForest.AddToClass(classForest);
				playerForest.AddConstraint(avoidAll);
				playerForest.AddConstraint(avoidWater);
				playerForest.AddConstraint(avoidCliffs);
				playerForest.AddConstraint(forestObjConstraint);			
				// Together with avoidAll, avoidWater and the 40-apart forest rule, this limits
				// where player forests can form, and failures are silent.
				playerForest.AddConstraint(stayInForest);
				playerForest.AddConstraint(questTargetConstraint);
				playerForest.Build();
								
				++playerPosition;
			}
		}
		
		//==============================================================================
		// hill
		//==============================================================================			

		for(int i = 0; i < 8 * m_MapSizeMultiplier; i++)  {
			// Hill count is 8 per size multiplier, so a multiplier of 2 gives 16 attempts.
			Area planHill = new Area("hill" + i);
			int  size = RandomMap.RandInt(100, 400);
			// The same fraction is used as both bounds, so each hill has a single random target
			// size.
			float sizeFraction = RandomMap.AreaTilesToFraction(size);
			planHill.SetSize(sizeFraction, sizeFraction);			
			planHill.SetCoherence(RandomMap.RandFloat(0.7f, 0.9f));
			planHill.SetSmoothDistance(RandomMap.RandInt(5, 10));
			
			planHill.SetMinBlobs(2);
			planHill.SetMaxBlobs(4);
			planHill.SetMinBlobDistance(5);
			planHill.SetMaxBlobDistance(15);
			
			// Larger hills may rise higher: a 100-tile hill gets maxHeight 2.0, a 250-tile hill
			// gets 3.0 and a 400-tile hill gets 4.0.
			float maxHeight = 2.0f + 2.0f*(size - 100)/300.0f;
			float height = RandomMap.RandFloat(2.0f, maxHeight);
			planHill.SetBaseHeight(height);
			planHill.SetElevationType(ElevationType.ElevTypeRolling);
			planHill.SetElevationEdgeFalloffDist(6.0f);
			// The height is added relative to the ground beneath, so a hill on the island ends up
			// 4.0 plus its own height.
			planHill.SetElevationRelative(true);
			planHill.SetHeightBlend(2);
			
			planHill.SetWarnFailure(false);
			
			planHill.AddConstraint(hillConstraint);	
			planHill.AddConstraint(avoidWater);
			planHill.AddConstraint(questTargetConstraint);
			planHill.AddToClass(classHill);
			
			planHill.Build();
		}	
		
		//==============================================================================
		// straggler forest
		//==============================================================================			
		
		SetStatusText("", 0.60f);		
		// Straggler forests number 3 per size multiplier.
		int numForest = 3 * m_MapSizeMultiplier;
		for(int i = 0; i < numForest; ++i) {
		
			Area planForest = new Area("forest" + i);
			planForest.SetWarnFailure(false);
			planForest.SetSize(AreaTilesToFraction(100), AreaTilesToFraction(200));
			planForest.SetForestType(forestType);
			planForest.SetForestDensity(1.0f);
			planForest.SetForestClumpiness(0.4f);
			planForest.SetForestUnderbrush(0.0f);
			planForest.SetMinBlobs(2);
			planForest.SetMaxBlobs(4);
			planForest.SetMinBlobDistance(5);
			planForest.SetMaxBlobDistance(20);
			planForest.SetCoherence(0.5f);
			planForest.SetSmoothDistance(5);
			planForest.AddToClass(classForest);
			planForest.AddConstraint(avoidAll);
			planForest.AddConstraint(avoidWater);
			planForest.AddConstraint(avoidCliffs);
			planForest.AddConstraint(forestObjConstraint);			
			planForest.AddConstraint(stayInForest);
			planForest.AddConstraint(questTargetConstraint);

			// The counter resets on success, so only consecutive failures count. A failed attempt
			// still uses up one of the numForest iterations.
			if(planForest.Build() == false) {
			
 				// Stop trying once we fail 5 times in a row.
				m_FailCount++;
				if(m_FailCount < 5) {
					continue;
				} else {
					break;
				}
			} else {
				m_FailCount=0;
			}			
		} //end forest	
			
		//==============================================================================
		// place gold mines
		//==============================================================================		
		SetStatusText("", 0.70f);
		// Gold mine count is 5 per size multiplier; for example, a multiplier of 2 requests 10
		// mines.
		int numGoldMines = 5 * m_MapSizeMultiplier;
		
		ObjectDef goldObj = new ObjectDef("GoldMine");
		goldObj.AddItem("MineGold", 1, 0);
		goldObj.SetMinDistance(0);
		// Placement centres on (0.5, 0.5) with a radius of half the map's width, so the search
		// covers the map's central circle.
		goldObj.SetMaxDistance(XFractionToMeters(0.5f));
		goldObj.AddConstraint(avoidAll);
		goldObj.AddConstraint(avoidWater);
		goldObj.AddConstraint(avoidCliffs);
		goldObj.AddConstraint(questTargetConstraint);
		goldObj.AddConstraint(goldConstraint);
		// goldConstraint keeps mines 75 apart, so on smaller maps fewer than the requested count
		// may fit.
		goldObj.PlaceAtLoc(0, 0.50f, 0.50f, numGoldMines);
		
		//==============================================================================
		// place stone mines
		//==============================================================================		
		int numStoneMines = 5 * m_MapSizeMultiplier;
		
		ObjectDef stoneObj = new ObjectDef("StoneMine");
		stoneObj.AddItem("MineStone", 1, 0);
		stoneObj.SetMinDistance(0);
		stoneObj.SetMaxDistance(XFractionToMeters(0.5f));
		stoneObj.AddConstraint(avoidAll);
		stoneObj.AddConstraint(avoidWater);
		stoneObj.AddConstraint(avoidCliffs);
		stoneObj.AddConstraint(questTargetConstraint);
		stoneObj.AddConstraint(stoneConstraint);
		stoneObj.PlaceAtLoc(0, 0.50f, 0.50f, numStoneMines);
		
		//==============================================================================
		// huntable
		//==============================================================================			
		
		SetStatusText("", 0.80f);
		
		// The herd size is drawn once, outside the loop, so every hunting area gets the same
		// number of animals.
		int numHerd = RandomMap.RandInt(6, 8);
		// The loop starts at 1, so it builds 6*m_MapSizeMultiplier - 1 areas; a multiplier of 1
		// gives 5.
		for(int i=1; i < 6 * m_MapSizeMultiplier; i++) {
			GenericHuntingArea huntingArea = new GenericHuntingArea(this.region, this.huntableType, numHerd);
			huntingArea.MainArea.AddConstraint(questTargetConstraint);
			huntingArea.MainArea.AddConstraint(deerConstraint);
			huntingArea.MainArea.AddConstraint(deerUnderGold);
			huntingArea.MainArea.AddConstraint(deerUnderStone);
			huntingArea.MainArea.AddConstraint(deervsTree);
			huntingArea.MainArea.AddConstraint(avoidCliffs);
			huntingArea.MainArea.AddConstraint(avoidWater);
			huntingArea.Place();
		}

		//==============================================================================
		// predator
		//==============================================================================				
		
		SetStatusText("", 0.83f);
		
		int numPredator = -1;
		
		ObjectDef predatorObj = new ObjectDef("predator");
		// The -1 above is always overwritten here; each predator group has between 1 and
		// suggestedPredatorNum animals.
		numPredator = RandomMap.RandInt(1, suggestedPredatorNum);
		predatorObj.AddItem(predatorType, numPredator, 4.0f);
		predatorObj.SetMinDistance(0);
		predatorObj.SetMaxDistance(XFractionToMeters(0.5f));
		predatorObj.AddConstraint(avoidAll);
		predatorObj.AddConstraint(predatorConstraint);
		predatorObj.AddConstraint(predatorForest);
		predatorObj.AddConstraint(avoidPlayer);
		predatorObj.AddConstraint(questTargetConstraint);
		// 2 groups per size multiplier are requested, each kept 35 from player areas by
		// avoidPlayer.
		predatorObj.PlaceAtLoc(0, 0.50f, 0.50f, 2 * m_MapSizeMultiplier);		
		SetStatusText("", 0.86f);
		
		// dangerous placement
		ObjectDef dangerousObj = new ObjectDef("dangerous");
		// Unlike predators, the group size is the fixed suggestedDangerousTypeNum, not a random
		// draw.
		dangerousObj.AddItem(dangerousType, suggestedDangerousTypeNum, 4.0f);
		dangerousObj.SetMinDistance(0);
		dangerousObj.SetMaxDistance(XFractionToMeters(0.5f));
		dangerousObj.AddConstraint(avoidAll);
		dangerousObj.AddConstraint(avoidPlayer);
		dangerousObj.AddConstraint(dangerousConstraint);
		dangerousObj.AddConstraint(dangerousForest);
		dangerousObj.AddConstraint(questTargetConstraint);
		// Each iteration places a single group, and the loop starts at 1, so a multiplier of 2
		// gives 5 groups.
		for(int i=1; i < 3 * m_MapSizeMultiplier; i++) {
			dangerousObj.PlaceAtLoc(0, 0.50f, 0.50f, 1);
		}
		
		//==============================================================================
		// berry
		//==============================================================================					
		SetStatusText("", 0.89f);
		
		// Berry bush.
		int numBerry = -1;
		ObjectDef berryObj = new ObjectDef("BerryBush");
		numBerry=3 * m_MapSizeMultiplier;
		// Each berry group holds 4 bushes spaced by 3.0, and berryShadowConstraint keeps them 4
		// from forest.
		berryObj.AddItem("BerryBush", 4, 3.0f);
		berryObj.SetMinDistance(0);
		berryObj.SetMaxDistance(XFractionToMeters(0.5f));
		berryObj.AddConstraint(avoidAll);
		berryObj.AddConstraint(avoidWater);
		berryObj.AddConstraint(berryConstraint);
		berryObj.AddConstraint(berryShadowConstraint);
		berryObj.AddConstraint(avoidPlayer);		
		berryObj.AddConstraint(questTargetConstraint);
		// numBerry is the number of berry groups, 3 per size multiplier.
		berryObj.PlaceAtLoc(0, 0.50f, 0.50f, numBerry);
		
		//==============================================================================
		// straggler tree
		//==============================================================================					
		
		SetStatusText("", 0.92f);
		
		ObjectDef stragglerTreeObj = new ObjectDef("StragglerTree");
		// Each straggler group has 4 trees; 20 groups per size multiplier are requested at the
		// last line of this block.
		stragglerTreeObj.AddItem(stragglerTreeType, 4, 4.0f);
		stragglerTreeObj.SetMinDistance(0.15f);
		stragglerTreeObj.SetMaxDistance(XFractionToMeters(0.5f));
		stragglerTreeObj.AddConstraint(avoidAll);
		stragglerTreeObj.AddConstraint(avoidWater);
		stragglerTreeObj.AddConstraint(questTargetConstraint);
		stragglerTreeObj.PlaceAtLoc(0, 0.50f, 0.50f, 20 * m_MapSizeMultiplier);
		
		//==============================================================================
		// fish
		//==============================================================================					
	
		SetStatusText("", 0.95f);
		
		// shallow fish
		ObjectDef shallowFish = new ObjectDef("shoreFish");
		// Neither fish definition carries avoidAll or avoidWater, so both can sit in water.
		shallowFish.AddItem("Resource_Fish", 1, 0);
		shallowFish.SetMinDistance(0);
		shallowFish.SetMaxDistance(XFractionToMeters(0.5f));
		shallowFish.AddConstraint(shorelineFish);
		shallowFish.AddConstraint(shorelineFishConstraint);
		shallowFish.AddConstraint(landConstraint);
		// 6 shallow fish per size multiplier are requested; deep fish, below, request 10 per
		// multiplier.
		shallowFish.PlaceAtLoc(0, 0.50f, 0.50f, 6 * m_MapSizeMultiplier);

		// deep fish
		ObjectDef deepFish = new ObjectDef("fish");
		deepFish.AddItem("Resource_Fish", 1, 0);
		deepFish.SetMinDistance(0);
		deepFish.SetMaxDistance(XFractionToMeters(0.5f));
		deepFish.AddConstraint(shorelineFish);
		// Shares shorelineFish's 30 spacing with the shallow fish, since both place
		// "Resource_Fish" of the same type.
		deepFish.AddConstraint(landConstraint);
		deepFish.PlaceAtLoc(0, 0.50f, 0.50f, 10 * m_MapSizeMultiplier);
		
		SetStatusText("", 0.98f);
		
		// The raw map-size string read at the top is passed through, along with the player,
		// quest-target and cliff classes.
		GenerateNuggets(m_MapSize, classPlayer, classQuestTargets, classCliff, false);
		
		// Progress reaches 1.00 only after nugget generation, the last step of Main.
		SetStatusText("", 1.00f);
		
	} //end main
    
} //end class
