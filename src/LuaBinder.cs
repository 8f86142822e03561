/// <summary>
/// Makes C# types reachable from a Lua state. Bind walks a fixed series of nested
/// BeginModule/EndModule scopes and calls each wrap class's Register inside them, so every type
/// appears under the Lua table path that matches its C# namespace, such as DG.Tweening.Core or
/// UnityEngine.UI. Delegate types are exposed through factory functions in this class. Each takes a
/// Lua function, optionally with a table bound as self, and returns a typed C# delegate to Lua. A
/// closing preload block adds ten UnityEngine types as loaders whose Register runs only when Lua
/// first requires that name. The elapsed time is logged at the end.
/// </summary>
public static class LuaBinder
{
	public static void Bind(LuaInterface.LuaState L)
	{
		// Captures the start time so the cost of the whole registration pass can be logged at the
		// end; realtimeSinceStartup keeps counting regardless of time scale, so the measurement is
		// wall-clock seconds.
		float start = UnityEngine.Time.realtimeSinceStartup;
		// Passing null opens the global table as the outermost module; every BeginModule below
		// nests inside it, and the EndModule just before BeginPreLoad closes this scope, so the
		// Begin/End pairs in this method must stay balanced.
		L.BeginModule(null);
		// Each Register call here adds one C# type to the current module, which is still the
		// global table, so these types are reached in Lua by their bare class names.
		LuaInterface_DebuggerWrap.Register(L);
		SandyTextLinkWrap.Register(L);
		UISpriteAnimationWrap.Register(L);
		SandyItemRenderWrap.Register(L);
		ToolUtilsWrap.Register(L);
		SandyIOWrap.Register(L);
		SandyMonoBehaviourWrap.Register(L);
		RalreLinMonoBehaviourWrap.Register(L);
		SandyCoreWrap.Register(L);
		SandyGameCacheWrap.Register(L);
		SandyEventWrap.Register(L);
		SandyLuaIOWrap.Register(L);
		SandyLuaUtilWrap.Register(L);
		SandySocketSendDataProxyWrap.Register(L);
		ReceiveSocketDataMediatorWrap.Register(L);
		CameraShakeWrap.Register(L);
		SandyComponentWrap.Register(L);
		RalreLinComponentWrap.Register(L);
		SandyTweenBaseWrap.Register(L);
		SandyHBoxWrap.Register(L);
		SandyPanelWrap.Register(L);
		SandyVBoxWrap.Register(L);
		SandyButtonWrap.Register(L);
		SandyComboBoxWrap.Register(L);
		SandyImageWrap.Register(L);
		SandyInputWrap.Register(L);
		SandyMenuWrap.Register(L);
		SandyMenuItemWrap.Register(L);
		SandyMotionWrap.Register(L);
		SandyProgressBarWrap.Register(L);
		SandyTabbarBtnWrap.Register(L);
		SandyTextWrap.Register(L);
		SandyScrollViewWrap.Register(L);
		SandyTextAreaWrap.Register(L);
		SandyAccordionCellWrap.Register(L);
		SandyVBoxScrollWrap.Register(L);
		SandyTextListWrap.Register(L);
		SandyToggleAssImageWrap.Register(L);
		SandyToggleButtonWrap.Register(L);
		SandyVideoWrap.Register(L);
		SandyChatTextAreaWrap.Register(L);
		SandyChatTextItemWrap.Register(L);
		SandyChatTextAreaScrollWrap.Register(L);
		SandyChatTextItemScrollWrap.Register(L);
		SandyAssetLoaderWrap.Register(L);
		SandyLoaderWrap.Register(L);
		SandyTweenAlphaWrap.Register(L);
		SandyTweenMoveWrap.Register(L);
		SandyTweenRectTransformWrap.Register(L);
		SandyTweenScaleWrap.Register(L);
		SandyTweenWidthWrap.Register(L);
		SandyTweenHeightWrap.Register(L);
		SandyTweenFillAmountWrap.Register(L);
		SandyTweenRotationWrap.Register(L);
		SandyTweenTextNumberWrap.Register(L);
		SandyMotion_boneWrap.Register(L);
		SandyDOTweenMoveWrap.Register(L);
		SandyDOTweenQueueWrap.Register(L);
		SandyDOTweenRotationWrap.Register(L);
		SandyDOTweenScaleWrap.Register(L);
		SandyDOTweenShakeWrap.Register(L);
		SandyDOTweenTextWrap.Register(L);
		SandyDOTweenPathWrap.Register(L);
		SandyDOTweenBezier2DWrap.Register(L);
		SandyImageFrameWrap.Register(L);
		SandyUIToolsWrap.Register(L);
		CompGroupWrap.Register(L);
		SandyPageBarWrap.Register(L);
		SandySearchWrap.Register(L);
		SandyFadeoutTextWrap.Register(L);
		SandyHTabbarWrap.Register(L);
		SandyVTabbarWrap.Register(L);
		SandyCheckBoxWrap.Register(L);
		Sandy3DEffectInUICompWrap.Register(L);
		SandySceneLoaderWrap.Register(L);
		SandyTweenNumberWrap.Register(L);
		SandyGridWrap.Register(L);
		SandyGridScrollWrap.Register(L);
		SandyTweenBezier2DWrap.Register(L);
		SandyFloatTipWrap.Register(L);
		SandyHBoxScrollWrap.Register(L);
		SandyScrollRectLoopWrap.Register(L);
		SandyModelRotationWrap.Register(L);
		SandyAccordionWrap.Register(L);
		SandySoundWrap.Register(L);
		SandyPopupwinWrap.Register(L);
		SandyMathUtilsWrap.Register(L);
		ServerCodeProxyWrap.Register(L);
		SandyDebugWrap.Register(L);
		SandyServicesWrap.Register(L);
		ResTempDataWrap.Register(L);
		SandyTimeUtilsWrap.Register(L);
		SandyHttpWrap.Register(L);
		SandyHttp2Wrap.Register(L);
		VersionListVOWrap.Register(L);
		SandyGameCacheDataWrap.Register(L);
		SandyPopupCellWrap.Register(L);
		GameObjectProxyWrap.Register(L);
		MouseScaleWrap.Register(L);
		SmoothCameraWrap.Register(L);
		SandyTweenShakeWrap.Register(L);
		SandyRoleMaterialWrap.Register(L);
		DepthOfFieldWrap.Register(L);
		StringUtilsWrap.Register(L);
		GameMainWrap.Register(L);
		SandyCommandWrap.Register(L);
		PatchesVOWrap.Register(L);
		ModelInfoEditorWrap.Register(L);
		SandyRoleShadowWrap.Register(L);
		EffectInfoEditorWrap.Register(L);
		PrefabLightmapDataWrap.Register(L);
		SandySocketReceiveDataProxyWrap.Register(L);
		ByteArrayWrap.Register(L);
		SceneAssetsWrap.Register(L);
		SandySceneRenderManagerWrap.Register(L);
		SandyShadowCompWrap.Register(L);
		SkyAssetsWrap.Register(L);
		LaterDisposeCompWrap.Register(L);
		SDKWrap.Register(L);
		RealTimeVoiceWrap.Register(L);
		LoginSuccVOWrap.Register(L);
		SandyCameraWrap.Register(L);
		MouseOrbitWrap.Register(L);
		SandyUIRootWrap.Register(L);
		SandyTableScrollWrap.Register(L);
		UIRadarWrap.Register(L);
		UIAtlasWrap.Register(L);
		SandyLuaUnityWrap.Register(L);
		SpriteMeshMaskWrap.Register(L);
		CameraCurveWrap.Register(L);
		ModelCurveWrap.Register(L);
		SandySocketManagerWrap.Register(L);
		UGUIstatisticsWrap.Register(L);
		SandyThemeManagerWrap.Register(L);
		ResManagerWrap.Register(L);
		ResLoadSceneWrap.Register(L);
		ResLoadAssetBundleWrap.Register(L);
		ResDataWrap.Register(L);
		EventDelegateWrap.Register(L);
		UIEventListenerWrap.Register(L);
		ShaderManagerWrap.Register(L);
		UGUIstatisticsItem2Wrap.Register(L);
		VersionControlWrap.Register(L);
		UpdateVerFileWrap.Register(L);
		DynamicBoneWrap.Register(L);
		UpdateVerControlWrap.Register(L);
		HEffectBillboardWrap.Register(L);
		tailorWrap.Register(L);
		SandyLoaderPKGWrap.Register(L);
		BundleGroupLoaderWrap.Register(L);
		DownloadFileProxyWrap.Register(L);
		GCWrap.Register(L);
		uploadingPhotoWrap.Register(L);
		PkgCrcQueueItemWrap.Register(L);
		BundleGroupLoaderTaskWrap.Register(L);
		WriteLogWrap.Register(L);
		GameuiPanelWrap.Register(L);
		GameVideoPlayerWrap.Register(L);
		SandyVideoPlayerWrap.Register(L);
		GameSaveDataWrap.Register(L);
		SandyDragComponentWrap.Register(L);
		DisposeDataWrap.Register(L);
		SandyContainerComponentWrap.Register(L);
		SandyScrollContainerBaseVWrap.Register(L);
		SandyScrollContainerBaseWrap.Register(L);
		SandyChatTextAreaBaseWrap.Register(L);
		SandyTextImgAreaBaseWrap.Register(L);
		SandyChatTextItemBaseWrap.Register(L);
		SandyTextImgItemBaseWrap.Register(L);
		SandyDOTweenBaseWrap.Register(L);
		SandyScrollContainerBaseHWrap.Register(L);
		SandyShowCompBaseWrap.Register(L);
		MouseBaseWrap.Register(L);
		PostEffectsBaseWrap.Register(L);
		SandyGameWrap.Register(L);
		SandyBaseLuaWrap.Register(L);
		ObjectCurveWrap.Register(L);
		SandyManaBaseWrap.Register(L);
		HEffectBaseWrap.Register(L);
		// Opens the DG table, then Tweening and Core inside it, building the three-level path
		// DG.Tweening.Core that mirrors the tweening library's C# namespaces.
		L.BeginModule("DG");
		L.BeginModule("Tweening");
		DG_Tweening_DOTweenWrap.Register(L);
		DG_Tweening_DOTweenAnimationWrap.Register(L);
		DG_Tweening_EaseWrap.Register(L);
		// Exposes the factory in this class under DG.Tweening.TweenCallback, so Lua can wrap a
		// function as a TweenCallback delegate before handing it to a tween API.
		L.RegFunction("TweenCallback", DG_Tweening_TweenCallback);
		// Core is opened while Tweening is still open, so everything registered until the next
		// EndModule lands in DG.Tweening.Core.
		L.BeginModule("Core");
		DG_Tweening_Core_ABSAnimationComponentWrap.Register(L);
		// The getter and setter factories come in pairs, one pair per value type. This lets Lua
		// supply both halves of a custom tween target, for example DOGetter_float and
		// DOSetter_float for a float property.
		L.RegFunction("DOGetter_float", DG_Tweening_Core_DOGetter_float);
		L.RegFunction("DOSetter_float", DG_Tweening_Core_DOSetter_float);
		L.RegFunction("DOGetter_double", DG_Tweening_Core_DOGetter_double);
		L.RegFunction("DOSetter_double", DG_Tweening_Core_DOSetter_double);
		L.RegFunction("DOGetter_int", DG_Tweening_Core_DOGetter_int);
		L.RegFunction("DOSetter_int", DG_Tweening_Core_DOSetter_int);
		L.RegFunction("DOGetter_uint", DG_Tweening_Core_DOGetter_uint);
		L.RegFunction("DOSetter_uint", DG_Tweening_Core_DOSetter_uint);
		L.RegFunction("DOGetter_long", DG_Tweening_Core_DOGetter_long);
		L.RegFunction("DOSetter_long", DG_Tweening_Core_DOSetter_long);
		L.RegFunction("DOGetter_ulong", DG_Tweening_Core_DOGetter_ulong);
		L.RegFunction("DOSetter_ulong", DG_Tweening_Core_DOSetter_ulong);
		L.RegFunction("DOGetter_string", DG_Tweening_Core_DOGetter_string);
		L.RegFunction("DOSetter_string", DG_Tweening_Core_DOSetter_string);
		L.RegFunction("DOGetter_UnityEngine_Vector2", DG_Tweening_Core_DOGetter_UnityEngine_Vector2);
		L.RegFunction("DOSetter_UnityEngine_Vector2", DG_Tweening_Core_DOSetter_UnityEngine_Vector2);
		L.RegFunction("DOGetter_UnityEngine_Vector3", DG_Tweening_Core_DOGetter_UnityEngine_Vector3);
		L.RegFunction("DOSetter_UnityEngine_Vector3", DG_Tweening_Core_DOSetter_UnityEngine_Vector3);
		L.RegFunction("DOGetter_UnityEngine_Vector4", DG_Tweening_Core_DOGetter_UnityEngine_Vector4);
		L.RegFunction("DOSetter_UnityEngine_Vector4", DG_Tweening_Core_DOSetter_UnityEngine_Vector4);
		L.RegFunction("DOGetter_UnityEngine_Quaternion", DG_Tweening_Core_DOGetter_UnityEngine_Quaternion);
		L.RegFunction("DOSetter_UnityEngine_Quaternion", DG_Tweening_Core_DOSetter_UnityEngine_Quaternion);
		L.RegFunction("DOGetter_UnityEngine_Color", DG_Tweening_Core_DOGetter_UnityEngine_Color);
		L.RegFunction("DOSetter_UnityEngine_Color", DG_Tweening_Core_DOSetter_UnityEngine_Color);
		L.RegFunction("DOGetter_UnityEngine_Rect", DG_Tweening_Core_DOGetter_UnityEngine_Rect);
		L.RegFunction("DOSetter_UnityEngine_Rect", DG_Tweening_Core_DOSetter_UnityEngine_Rect);
		L.RegFunction("DOGetter_UnityEngine_RectOffset", DG_Tweening_Core_DOGetter_UnityEngine_RectOffset);
		L.RegFunction("DOSetter_UnityEngine_RectOffset", DG_Tweening_Core_DOSetter_UnityEngine_RectOffset);
		// Three EndModule calls in a row unwind Core, Tweening and DG in that order; dropping one
		// would leave later UnityEngine types nested under the DG table.
		L.EndModule();
		L.EndModule();
		L.EndModule();
		// Reopens from the global table into UnityEngine, so the wraps below are reached in Lua as
		// UnityEngine.Transform, UnityEngine.GameObject and so on.
		L.BeginModule("UnityEngine");
		UnityEngine_SystemInfoWrap.Register(L);
		UnityEngine_ComponentWrap.Register(L);
		UnityEngine_TransformWrap.Register(L);
		UnityEngine_MaterialWrap.Register(L);
		UnityEngine_CameraWrap.Register(L);
		UnityEngine_AudioSourceWrap.Register(L);
		UnityEngine_ThreadPriorityWrap.Register(L);
		UnityEngine_LineRendererWrap.Register(L);
		UnityEngine_TrailRendererWrap.Register(L);
		UnityEngine_PlayerPrefsWrap.Register(L);
		UnityEngine_DebugWrap.Register(L);
		UnityEngine_BehaviourWrap.Register(L);
		UnityEngine_MonoBehaviourWrap.Register(L);
		UnityEngine_GameObjectWrap.Register(L);
		UnityEngine_ApplicationWrap.Register(L);
		UnityEngine_ColliderWrap.Register(L);
		UnityEngine_TimeWrap.Register(L);
		UnityEngine_TextureWrap.Register(L);
		UnityEngine_Texture2DWrap.Register(L);
		UnityEngine_ShaderWrap.Register(L);
		UnityEngine_RendererWrap.Register(L);
		UnityEngine_WWWWrap.Register(L);
		UnityEngine_AvatarWrap.Register(L);
		UnityEngine_ScreenWrap.Register(L);
		UnityEngine_CameraClearFlagsWrap.Register(L);
		UnityEngine_AudioClipWrap.Register(L);
		UnityEngine_AssetBundleWrap.Register(L);
		UnityEngine_AsyncOperationWrap.Register(L);
		UnityEngine_SleepTimeoutWrap.Register(L);
		UnityEngine_AnimatorWrap.Register(L);
		UnityEngine_InputWrap.Register(L);
		UnityEngine_KeyCodeWrap.Register(L);
		UnityEngine_SkinnedMeshRendererWrap.Register(L);
		UnityEngine_SpaceWrap.Register(L);
		UnityEngine_AnimatorStateInfoWrap.Register(L);
		UnityEngine_AnimatorControllerParameterWrap.Register(L);
		UnityEngine_RuntimeAnimatorControllerWrap.Register(L);
		UnityEngine_RectWrap.Register(L);
		UnityEngine_RectTransformWrap.Register(L);
		UnityEngine_SpriteWrap.Register(L);
		UnityEngine_RandomWrap.Register(L);
		UnityEngine_ResourcesWrap.Register(L);
		UnityEngine_CanvasWrap.Register(L);
		UnityEngine_AnimationBlendModeWrap.Register(L);
		UnityEngine_QueueModeWrap.Register(L);
		UnityEngine_PlayModeWrap.Register(L);
		UnityEngine_WrapModeWrap.Register(L);
		UnityEngine_QualitySettingsWrap.Register(L);
		UnityEngine_RenderSettingsWrap.Register(L);
		UnityEngine_TextAssetWrap.Register(L);
		UnityEngine_SkyboxWrap.Register(L);
		UnityEngine_HorizontalWrapModeWrap.Register(L);
		UnityEngine_VerticalWrapModeWrap.Register(L);
		UnityEngine_TextAnchorWrap.Register(L);
		UnityEngine_FontStyleWrap.Register(L);
		UnityEngine_RenderModeWrap.Register(L);
		UnityEngine_AssetBundleRequestWrap.Register(L);
		UnityEngine_ResourceRequestWrap.Register(L);
		UnityEngine_AssetBundleCreateRequestWrap.Register(L);
		UnityEngine_WWWFormWrap.Register(L);
		UnityEngine_CanvasRendererWrap.Register(L);
		UnityEngine_TrackedReferenceWrap.Register(L);
		// A single-entry submodule, giving UnityEngine.Rendering.ShadowCastingMode, closed right
		// away so the UI wraps that follow stay directly under UnityEngine.
		L.BeginModule("Rendering");
		UnityEngine_Rendering_ShadowCastingModeWrap.Register(L);
		L.EndModule();
		// Opens UnityEngine.UI; it stays open across the InputField, ContentSizeFitter and Slider
		// submodules below and closes only after the Slider block.
		L.BeginModule("UI");
		UnityEngine_UI_RawImageWrap.Register(L);
		UnityEngine_UI_ImageWrap.Register(L);
		UnityEngine_UI_InputFieldWrap.Register(L);
		UnityEngine_UI_ContentSizeFitterWrap.Register(L);
		UnityEngine_UI_ButtonWrap.Register(L);
		UnityEngine_UI_ToggleWrap.Register(L);
		UnityEngine_UI_SliderWrap.Register(L);
		UnityEngine_UI_ScrollbarWrap.Register(L);
		UnityEngine_UI_DropdownWrap.Register(L);
		UnityEngine_UI_GraphicRaycasterWrap.Register(L);
		UnityEngine_UI_SelectableWrap.Register(L);
		UnityEngine_UI_OutlineWrap.Register(L);
		UnityEngine_UI_ShadowWrap.Register(L);
		UnityEngine_UI_CanvasScalerWrap.Register(L);
		UnityEngine_UI_ScrollRectWrap.Register(L);
		UnityEngine_UI_MaskableGraphicWrap.Register(L);
		UnityEngine_UI_GraphicWrap.Register(L);
		UnityEngine_UI_TextWrap.Register(L);
		UnityEngine_UI_BaseMeshEffectWrap.Register(L);
		// Nested types such as InputField.ContentType and the OnValidateInput delegate factory go
		// into a table named after their enclosing class, giving
		// UnityEngine.UI.InputField.OnValidateInput.
		L.BeginModule("InputField");
		UnityEngine_UI_InputField_ContentTypeWrap.Register(L);
		L.RegFunction("OnValidateInput", UnityEngine_UI_InputField_OnValidateInput);
		L.EndModule();
		// Holds the nested FitMode enum as UnityEngine.UI.ContentSizeFitter.FitMode.
		L.BeginModule("ContentSizeFitter");
		UnityEngine_UI_ContentSizeFitter_FitModeWrap.Register(L);
		L.EndModule();
		// Holds the nested Direction enum as UnityEngine.UI.Slider.Direction.
		L.BeginModule("Slider");
		UnityEngine_UI_Slider_DirectionWrap.Register(L);
		L.EndModule();
		// Closes UnityEngine.UI; the EventSystems module that follows is a sibling of UI under
		// UnityEngine, not a child of it.
		L.EndModule();
		// Event-system types go under UnityEngine.EventSystems, matching their C# namespace.
		L.BeginModule("EventSystems");
		UnityEngine_EventSystems_EventTriggerWrap.Register(L);
		UnityEngine_EventSystems_UIBehaviourWrap.Register(L);
		UnityEngine_EventSystems_BaseRaycasterWrap.Register(L);
		UnityEngine_EventSystems_BaseEventDataWrap.Register(L);
		UnityEngine_EventSystems_PointerEventDataWrap.Register(L);
		UnityEngine_EventSystems_AxisEventDataWrap.Register(L);
		UnityEngine_EventSystems_AbstractEventDataWrap.Register(L);
		L.EndModule();
		// Web request types go under UnityEngine.Networking.
		L.BeginModule("Networking");
		UnityEngine_Networking_UnityWebRequestWrap.Register(L);
		UnityEngine_Networking_DownloadHandlerWrap.Register(L);
		L.EndModule();
		// Two levels are opened and closed here to reach the path
		// UnityEngine.Experimental.Director for a single type.
		L.BeginModule("Experimental");
		L.BeginModule("Director");
		UnityEngine_Experimental_Director_DirectorPlayerWrap.Register(L);
		L.EndModule();
		L.EndModule();
		// Gives Lua UnityEngine.Events.UnityAction, a factory that turns a Lua function into a
		// UnityAction, for example to hand to a UI event's listener list.
		L.BeginModule("Events");
		L.RegFunction("UnityAction", UnityEngine_Events_UnityAction);
		L.EndModule();
		// Nested delegate types of Unity classes are exposed as functions under a table named
		// after the class, for example UnityEngine.Camera.CameraCallback.
		L.BeginModule("Camera");
		L.RegFunction("CameraCallback", UnityEngine_Camera_CameraCallback);
		L.EndModule();
		// Two delegate factories nested in Application:
		// UnityEngine.Application.AdvertisingIdentifierCallback and
		// UnityEngine.Application.LogCallback.
		L.BeginModule("Application");
		L.RegFunction("AdvertisingIdentifierCallback", UnityEngine_Application_AdvertisingIdentifierCallback);
		L.RegFunction("LogCallback", UnityEngine_Application_LogCallback);
		L.EndModule();
		// Both audio clip callback factories go under UnityEngine.AudioClip.
		L.BeginModule("AudioClip");
		L.RegFunction("PCMReaderCallback", UnityEngine_AudioClip_PCMReaderCallback);
		L.RegFunction("PCMSetPositionCallback", UnityEngine_AudioClip_PCMSetPositionCallback);
		L.EndModule();
		// Exposes the factory as UnityEngine.RectTransform.ReapplyDrivenProperties.
		L.BeginModule("RectTransform");
		L.RegFunction("ReapplyDrivenProperties", UnityEngine_RectTransform_ReapplyDrivenProperties);
		L.EndModule();
		// Exposes the factory as UnityEngine.Canvas.WillRenderCanvases; the EndModule after it
		// closes UnityEngine, returning to the global table.
		L.BeginModule("Canvas");
		L.RegFunction("WillRenderCanvases", UnityEngine_Canvas_WillRenderCanvases);
		L.EndModule();
		L.EndModule();
		// A class-named table holding two nested types, reached as ModelInfoEditor.animInfo and
		// ModelInfoEditor.ModelInfo.
		L.BeginModule("ModelInfoEditor");
		ModelInfoEditor_animInfoWrap.Register(L);
		ModelInfoEditor_ModelInfoWrap.Register(L);
		L.EndModule();
		// Three nested modules mirror the video player's C# namespace; the MediaPlayer type is
		// registered first, then a MediaPlayer submodule holds its nested frame delegate factory.
		// Four EndModule calls unwind all four levels.
		L.BeginModule("RenderHeads");
		L.BeginModule("Media");
		L.BeginModule("AVProVideo");
		RenderHeads_Media_AVProVideo_MediaPlayerWrap.Register(L);
		L.BeginModule("MediaPlayer");
		L.RegFunction("ProcessExtractedFrame", RenderHeads_Media_AVProVideo_MediaPlayer_ProcessExtractedFrame);
		L.EndModule();
		L.EndModule();
		L.EndModule();
		L.EndModule();
		// Generic system delegates are exposed with the type argument folded into the Lua name,
		// for example Predicate<int> as System.Predicate_int.
		L.BeginModule("System");
		L.RegFunction("Action", System_Action);
		L.RegFunction("Predicate_int", System_Predicate_int);
		L.RegFunction("Action_int", System_Action_int);
		L.RegFunction("Comparison_int", System_Comparison_int);
		L.EndModule();
		// The four UIEventListener delegate factories are placed under a table of that class name,
		// for example UIEventListener.PointerEvtDelegate.
		L.BeginModule("UIEventListener");
		L.RegFunction("BaseEvtDelegate", UIEventListener_BaseEvtDelegate);
		L.RegFunction("BaseEvtDelegateInt", UIEventListener_BaseEvtDelegateInt);
		L.RegFunction("PointerEvtDelegate", UIEventListener_PointerEvtDelegate);
		L.RegFunction("AxisEvtDelegate", UIEventListener_AxisEvtDelegate);
		L.EndModule();
		// Exposes the nested delegate factory as UISpriteAnimation.playEnd.
		L.BeginModule("UISpriteAnimation");
		L.RegFunction("playEnd", UISpriteAnimation_playEnd);
		L.EndModule();
		// Exposes the nested delegate factory as SandyEvent.EventCallback.
		L.BeginModule("SandyEvent");
		L.RegFunction("EventCallback", SandyEvent_EventCallback);
		L.EndModule();
		// Exposes the nested delegate factory as TimerData.setFunction.
		L.BeginModule("TimerData");
		L.RegFunction("setFunction", TimerData_setFunction);
		L.EndModule();
		// Exposes the nested delegate factory as ResTempData.DataCallback.
		L.BeginModule("ResTempData");
		L.RegFunction("DataCallback", ResTempData_DataCallback);
		L.EndModule();
		// Exposes the nested delegate factory as EventDelegate.Callback.
		L.BeginModule("EventDelegate");
		L.RegFunction("Callback", EventDelegate_Callback);
		L.EndModule();
		// Closes the global scope opened with BeginModule(null) at the top; preload entries must
		// come after it.
		L.EndModule();
		// The types added between BeginPreLoad and EndPreLoad are not registered now. Each name is
		// mapped to a loader function that runs when Lua first requires it, which keeps rarely
		// used types out of the startup cost measured here.
		L.BeginPreLoad();
		// Each entry ties a Lua module name, the LuaOpen loader in this class and the C# type; the
		// loader registers the type into the UnityEngine table when the name is first required.
		L.AddPreLoad("UnityEngine.MeshRenderer", LuaOpen_UnityEngine_MeshRenderer, typeof(UnityEngine.MeshRenderer));
		L.AddPreLoad("UnityEngine.ParticleSystem", LuaOpen_UnityEngine_ParticleSystem, typeof(UnityEngine.ParticleSystem));
		L.AddPreLoad("UnityEngine.MeshCollider", LuaOpen_UnityEngine_MeshCollider, typeof(UnityEngine.MeshCollider));
		L.AddPreLoad("UnityEngine.CapsuleCollider", LuaOpen_UnityEngine_CapsuleCollider, typeof(UnityEngine.CapsuleCollider));
		L.AddPreLoad("UnityEngine.Animation", LuaOpen_UnityEngine_Animation, typeof(UnityEngine.Animation));
		L.AddPreLoad("UnityEngine.AnimationClip", LuaOpen_UnityEngine_AnimationClip, typeof(UnityEngine.AnimationClip));
		L.AddPreLoad("UnityEngine.AnimationState", LuaOpen_UnityEngine_AnimationState, typeof(UnityEngine.AnimationState));
		L.AddPreLoad("UnityEngine.BlendWeights", LuaOpen_UnityEngine_BlendWeights, typeof(UnityEngine.BlendWeights));
		L.AddPreLoad("UnityEngine.RenderTexture", LuaOpen_UnityEngine_RenderTexture, typeof(UnityEngine.RenderTexture));
		L.AddPreLoad("UnityEngine.Rigidbody", LuaOpen_UnityEngine_Rigidbody, typeof(UnityEngine.Rigidbody));
		// Closes the preload block; only after this do all ten names resolve through their
		// loaders.
		L.EndPreLoad();
		// Logs elapsed seconds since the captured start, for example a start of 1.25 and an end of
		// 1.40 logs 0.15.
		LuaInterface.Debugger.Log("Register lua type cost time: {0}", UnityEngine.Time.realtimeSinceStartup - start);
	}

	/// <summary>
	/// Lua-callable factory exposed as DG.Tweening.TweenCallback. The attribute marks it so
	/// ahead-of-time builds can hand this static method to the native Lua runtime as a callback. It
	/// turns a Lua function, optionally with a self table, into a TweenCallback delegate and pushes
	/// that delegate as the single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_TweenCallback(System.IntPtr L)
	{
		try
		{
			// The stack height is the number of arguments Lua passed; it selects between the
			// plain-function and the function-with-self forms below.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// Slot 1 must hold a Lua function; CheckLuaFunction raises an argument error for
			// anything else, so calling the factory with no arguments fails here.
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			// One argument means a free function: the delegate calls it with only the delegate's
			// own parameters.
			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.TweenCallback>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				// Two or more arguments means slot 2 is a table bound as self, so the Lua function
				// is called as a method of that table; arguments after slot 2 are ignored, and a
				// non-table in slot 2 raises an argument error.
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.TweenCallback>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			// Returning 1 tells Lua that exactly one value, the delegate just pushed, is the
			// result of the call.
			return 1;
		}
		catch (System.Exception e)
		{
			// Any C# exception thrown while building or pushing the delegate is turned into a Lua
			// error by toluaL_exception, and its return value is passed straight back, so no
			// exception crosses into native code.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOGetter_float. DOGetter&lt;float&gt; returns a float, so the
	/// Lua function given here should return the current value to tween from. Called as
	/// DOGetter_float(f) it wraps f alone; called as DOGetter_float(f, obj) it binds obj as self.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOGetter_float(System.IntPtr L)
	{
		try
		{
			// Same argument count test as every factory here: a count of 1 takes the free-function
			// path, and any larger count reads slot 2 as self.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<float>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<float>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOSetter_float. DOSetter&lt;float&gt; receives each new float
	/// value during a tween, so the wrapped Lua function is called with that value, and with the
	/// bound table as self when one was passed in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOSetter_float(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<float>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<float>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOGetter_double; the wrapped Lua function supplies the double a
	/// tween reads. Same one-or-two argument handling as the float getter above.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOGetter_double(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<double>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<double>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOSetter_double; the wrapped Lua function receives each double a
	/// tween writes. A second argument, when present, must be a table and becomes self.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOSetter_double(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<double>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<double>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOGetter_int, the int counterpart of the float getter. For
	/// example, DOGetter_int(getCount, panel) yields a delegate that calls getCount with panel as
	/// self.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOGetter_int(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<int>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<int>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOSetter_int; the wrapped Lua function is called with each int
	/// value a tween writes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOSetter_int(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<int>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<int>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOGetter_uint; its delegate expects an unsigned int back from
	/// the Lua function.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOGetter_uint(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<uint>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<uint>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOSetter_uint; the Lua function receives each unsigned int a
	/// tween writes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOSetter_uint(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<uint>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<uint>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOGetter_long; the Lua function provides the 64-bit value a
	/// tween reads.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOGetter_long(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<long>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<long>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOSetter_long; the Lua function is called with each 64-bit value
	/// a tween writes, and with self first when a table was bound.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOSetter_long(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<long>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<long>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOGetter_ulong; the Lua function provides the unsigned 64-bit
	/// value a tween reads.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOGetter_ulong(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<ulong>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<ulong>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOSetter_ulong; the Lua function receives each unsigned 64-bit
	/// value a tween writes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOSetter_ulong(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<ulong>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<ulong>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOGetter_string; the Lua function returns the current text for a
	/// string tween to start from.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOGetter_string(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<string>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<string>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOSetter_string; the Lua function receives each intermediate
	/// string a tween produces.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOSetter_string(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<string>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<string>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOGetter_UnityEngine_Vector2; the namespace dots of the type
	/// argument become underscores in the Lua name. The Lua function returns a Vector2 for the
	/// tween to read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOGetter_UnityEngine_Vector2(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector2>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector2>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOSetter_UnityEngine_Vector2; the Lua function receives each
	/// Vector2 a tween writes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOSetter_UnityEngine_Vector2(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector2>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector2>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOGetter_UnityEngine_Vector3; the Lua function returns the
	/// Vector3 a tween reads, for example a position kept in a Lua table when a self table is
	/// bound.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOGetter_UnityEngine_Vector3(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector3>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector3>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOSetter_UnityEngine_Vector3; the Lua function is called with
	/// each Vector3 a tween writes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOSetter_UnityEngine_Vector3(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector3>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector3>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOGetter_UnityEngine_Vector4; the Lua function returns the
	/// Vector4 a tween reads.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOGetter_UnityEngine_Vector4(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector4>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Vector4>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOSetter_UnityEngine_Vector4; the Lua function receives each
	/// Vector4 a tween writes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOSetter_UnityEngine_Vector4(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector4>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Vector4>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOGetter_UnityEngine_Quaternion; the Lua function returns the
	/// rotation a tween reads.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOGetter_UnityEngine_Quaternion(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Quaternion>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOSetter_UnityEngine_Quaternion; the Lua function receives each
	/// rotation a tween writes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOSetter_UnityEngine_Quaternion(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Quaternion>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOGetter_UnityEngine_Color; the Lua function returns the Color a
	/// tween reads.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOGetter_UnityEngine_Color(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Color>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Color>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOSetter_UnityEngine_Color; the Lua function receives each Color
	/// a tween writes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOSetter_UnityEngine_Color(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Color>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Color>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOGetter_UnityEngine_Rect; the Lua function returns the Rect a
	/// tween reads.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOGetter_UnityEngine_Rect(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Rect>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.Rect>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOSetter_UnityEngine_Rect; the Lua function receives each Rect a
	/// tween writes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOSetter_UnityEngine_Rect(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Rect>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.Rect>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOGetter_UnityEngine_RectOffset; RectOffset is a class, so the
	/// Lua function returns an object reference, not a value copy.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOGetter_UnityEngine_RectOffset(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOGetter<UnityEngine.RectOffset>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as DG.Tweening.Core.DOSetter_UnityEngine_RectOffset, the last getter/setter pair
	/// registered under Core; the Lua function receives each RectOffset a tween writes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int DG_Tweening_Core_DOSetter_UnityEngine_RectOffset(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<DG.Tweening.Core.DOSetter<UnityEngine.RectOffset>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as UnityEngine.UI.InputField.OnValidateInput. The resulting delegate has the type
	/// InputField uses for per-character validation, so the wrapped Lua function can be assigned to
	/// an input field's validation hook.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnityEngine_UI_InputField_OnValidateInput(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.UI.InputField.OnValidateInput>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.UI.InputField.OnValidateInput>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as UnityEngine.Events.UnityAction. UnityAction takes no parameters, so the wrapped
	/// Lua function is called with no arguments, or with only self when a table was passed second.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnityEngine_Events_UnityAction(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.Events.UnityAction>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as UnityEngine.Camera.CameraCallback; wraps a Lua function as the nested Camera
	/// delegate type, with an optional self table in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnityEngine_Camera_CameraCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.Camera.CameraCallback>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.Camera.CameraCallback>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as UnityEngine.Application.AdvertisingIdentifierCallback; wraps a Lua function as
	/// that nested Application delegate type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnityEngine_Application_AdvertisingIdentifierCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as UnityEngine.Application.LogCallback; the delegate matches the type Unity uses for
	/// log message handlers, so a Lua function wrapped here can be subscribed as one.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnityEngine_Application_LogCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.Application.LogCallback>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.Application.LogCallback>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as UnityEngine.AudioClip.PCMReaderCallback; wraps a Lua function as the delegate
	/// type AudioClip uses when it asks for sample data.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnityEngine_AudioClip_PCMReaderCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.AudioClip.PCMReaderCallback>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.AudioClip.PCMReaderCallback>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as UnityEngine.AudioClip.PCMSetPositionCallback; wraps a Lua function as the
	/// delegate type AudioClip uses to report a new read position.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnityEngine_AudioClip_PCMSetPositionCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as UnityEngine.RectTransform.ReapplyDrivenProperties; wraps a Lua function as that
	/// nested RectTransform delegate type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnityEngine_RectTransform_ReapplyDrivenProperties(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.RectTransform.ReapplyDrivenProperties>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.RectTransform.ReapplyDrivenProperties>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as UnityEngine.Canvas.WillRenderCanvases; wraps a Lua function as the delegate type
	/// Canvas invokes before canvases render.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UnityEngine_Canvas_WillRenderCanvases(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.Canvas.WillRenderCanvases>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UnityEngine.Canvas.WillRenderCanvases>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed under the video player's MediaPlayer table as ProcessExtractedFrame; wraps a Lua
	/// function as that nested frame delegate type, with the same optional self table.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RenderHeads_Media_AVProVideo_MediaPlayer_ProcessExtractedFrame(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<RenderHeads.Media.AVProVideo.MediaPlayer.ProcessExtractedFrame>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<RenderHeads.Media.AVProVideo.MediaPlayer.ProcessExtractedFrame>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as System.Action. Action has no parameters, so System.Action(f) gives a delegate
	/// that calls f(), and System.Action(f, obj) one that calls f with obj as self.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Action(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<System.Action>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<System.Action>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as System.Predicate_int; the wrapped Lua function is called with an int and its
	/// result is used as the predicate's boolean answer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Predicate_int(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<System.Predicate<int>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<System.Predicate<int>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as System.Action_int; the wrapped Lua function is called with a single int argument,
	/// after self when a table was bound.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Action_int(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<System.Action<int>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<System.Action<int>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as System.Comparison_int; the wrapped Lua function receives two ints and returns the
	/// comparison result, negative, zero or positive, for ordering them.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int System_Comparison_int(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<System.Comparison<int>>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<System.Comparison<int>>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as UIEventListener.BaseEvtDelegate; wraps a Lua function as that nested delegate
	/// type, with an optional self table in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UIEventListener_BaseEvtDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UIEventListener.BaseEvtDelegate>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UIEventListener.BaseEvtDelegate>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as UIEventListener.BaseEvtDelegateInt; wraps a Lua function as that nested delegate
	/// type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UIEventListener_BaseEvtDelegateInt(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UIEventListener.BaseEvtDelegateInt>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UIEventListener.BaseEvtDelegateInt>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as UIEventListener.PointerEvtDelegate; wraps a Lua function as that nested delegate
	/// type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UIEventListener_PointerEvtDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UIEventListener.PointerEvtDelegate>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UIEventListener.PointerEvtDelegate>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as UIEventListener.AxisEvtDelegate; wraps a Lua function as that nested delegate
	/// type, the last of the four UIEventListener factories.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UIEventListener_AxisEvtDelegate(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UIEventListener.AxisEvtDelegate>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UIEventListener.AxisEvtDelegate>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as UISpriteAnimation.playEnd; wraps a Lua function as that nested delegate type, for
	/// example UISpriteAnimation.playEnd(onDone, view) to bind view as self.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int UISpriteAnimation_playEnd(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<UISpriteAnimation.playEnd>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<UISpriteAnimation.playEnd>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as SandyEvent.EventCallback; wraps a Lua function as that nested delegate type, with
	/// an optional self table.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SandyEvent_EventCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<SandyEvent.EventCallback>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<SandyEvent.EventCallback>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as TimerData.setFunction; wraps a Lua function as that nested delegate type, with an
	/// optional self table.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int TimerData_setFunction(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<TimerData.setFunction>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<TimerData.setFunction>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as ResTempData.DataCallback; wraps a Lua function as that nested delegate type, with
	/// an optional self table.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ResTempData_DataCallback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<ResTempData.DataCallback>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<ResTempData.DataCallback>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Exposed as EventDelegate.Callback, the last delegate factory registered in Bind; wraps a Lua
	/// function as that nested delegate type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int EventDelegate_Callback(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaInterface.LuaFunction arg0 = LuaInterface.ToLua.CheckLuaFunction(L, 1);

			if (count == 1)
			{
				System.Delegate o = LuaInterface.DelegateTraits<EventDelegate.Callback>.Create(arg0);
				LuaInterface.ToLua.Push(L, o);
			}
			else
			{
				LuaInterface.LuaTable self = LuaInterface.ToLua.CheckLuaTable(L, 2);
				System.Delegate o = LuaInterface.DelegateTraits<EventDelegate.Callback>.Create(arg0, self);
				LuaInterface.ToLua.Push(L, o);
			}

			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Preload loader for the name UnityEngine.MeshRenderer. It runs on first require, registers
	/// the MeshRenderer wrap into the UnityEngine table at that moment, and returns the type's
	/// metatable reference as the one result of the call.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaOpen_UnityEngine_MeshRenderer(System.IntPtr L)
	{
		try
		{
			// The loader receives only the raw Lua pointer, so it looks up the managed LuaState
			// that owns it to reach the registration API.
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			// Makes UnityEngine the current module, so the type lands in the same table it would
			// have had if Bind had registered it up front.
			state.BeginPreModule("UnityEngine");
			UnityEngine_MeshRendererWrap.Register(state);
			// The metatable reference for the type, created by Register just above, is what
			// EndPreModule needs to finish the module and leave the result.
			int preTop = state.GetMetaReference(typeof(UnityEngine.MeshRenderer));
			state.EndPreModule(L, preTop);
			// One value is returned to require; any exception above goes through toluaL_exception
			// instead.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Preload loader for UnityEngine.ParticleSystem; on first require it registers the
	/// ParticleSystem wrap under UnityEngine and returns one value through EndPreModule.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaOpen_UnityEngine_ParticleSystem(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_ParticleSystemWrap.Register(state);
			int preTop = state.GetMetaReference(typeof(UnityEngine.ParticleSystem));
			state.EndPreModule(L, preTop);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Preload loader for UnityEngine.MeshCollider; same steps as the MeshRenderer loader: find the
	/// state, open UnityEngine, register, close with the type's metatable reference.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaOpen_UnityEngine_MeshCollider(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_MeshColliderWrap.Register(state);
			int preTop = state.GetMetaReference(typeof(UnityEngine.MeshCollider));
			state.EndPreModule(L, preTop);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Preload loader for UnityEngine.CapsuleCollider; registers the CapsuleCollider wrap only on
	/// first require.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaOpen_UnityEngine_CapsuleCollider(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_CapsuleColliderWrap.Register(state);
			int preTop = state.GetMetaReference(typeof(UnityEngine.CapsuleCollider));
			state.EndPreModule(L, preTop);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Preload loader for UnityEngine.Animation; registers the Animation wrap under UnityEngine
	/// when first required.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaOpen_UnityEngine_Animation(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_AnimationWrap.Register(state);
			int preTop = state.GetMetaReference(typeof(UnityEngine.Animation));
			state.EndPreModule(L, preTop);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Preload loader for UnityEngine.AnimationClip; registers the AnimationClip wrap under
	/// UnityEngine when first required.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaOpen_UnityEngine_AnimationClip(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_AnimationClipWrap.Register(state);
			int preTop = state.GetMetaReference(typeof(UnityEngine.AnimationClip));
			state.EndPreModule(L, preTop);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Preload loader for UnityEngine.AnimationState; registers the AnimationState wrap under
	/// UnityEngine when first required.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaOpen_UnityEngine_AnimationState(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_AnimationStateWrap.Register(state);
			int preTop = state.GetMetaReference(typeof(UnityEngine.AnimationState));
			state.EndPreModule(L, preTop);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Preload loader for UnityEngine.BlendWeights; registers that wrap and closes the pre-module
	/// with the BlendWeights metatable reference.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaOpen_UnityEngine_BlendWeights(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_BlendWeightsWrap.Register(state);
			int preTop = state.GetMetaReference(typeof(UnityEngine.BlendWeights));
			state.EndPreModule(L, preTop);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Preload loader for UnityEngine.RenderTexture; registers the RenderTexture wrap under
	/// UnityEngine when first required.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaOpen_UnityEngine_RenderTexture(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_RenderTextureWrap.Register(state);
			int preTop = state.GetMetaReference(typeof(UnityEngine.RenderTexture));
			state.EndPreModule(L, preTop);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Preload loader for UnityEngine.Rigidbody, the last preload entry; registers the Rigidbody
	/// wrap under UnityEngine when first required, and a failure becomes a Lua error through
	/// toluaL_exception.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LuaOpen_UnityEngine_Rigidbody(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaState state = LuaInterface.LuaState.Get(L);
			state.BeginPreModule("UnityEngine");
			UnityEngine_RigidbodyWrap.Register(state);
			int preTop = state.GetMetaReference(typeof(UnityEngine.Rigidbody));
			state.EndPreModule(L, preTop);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
