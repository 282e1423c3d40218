/*
 * Requests a full-screen ad as soon as the component wakes, and offers a public method that
 * requests a rewarded ad. Each request passes fixed literal arguments to the SDK and then shows a
 * toast. The remaining public methods are event handlers for the two ad kinds. Every handler only
 * shows a toast, appending the error log or reward string when one is passed in, so none of them
 * keeps state.
 */
using UnityEngine;
using UnityEngine.UI;

public sealed class Example : MonoBehaviour
{
	[SerializeField]
	public Button FullScreen_btn;
	public Button Reward_btn;

	void Awake()
	{
		LoadFullScreenAD();
	}
	public void LoadRewardAD()
	{
		// Every rewarded request uses these same literal arguments, so changing them here changes
		// them for all callers.
		ByteDance.Union.SDK.LoadRewardAD("奖励名称", 5, "脚本挂载物体名称");
		ByteDance.Union.SDK.ToastText("点击激励视频广告");
	}

	public void LoadFullScreenAD()
	{
		ByteDance.Union.SDK.LoadFullScreenAD("脚本挂载物体名称");
		ByteDance.Union.SDK.ToastText("点击全屏视频广告");
	}

	public void onRewardVideoError(string errlog)
	{
		ByteDance.Union.SDK.ToastText("激励视频错误日志" + errlog);
	}

	public void onRewardAdShow()
	{
		ByteDance.Union.SDK.ToastText("激励视频播放");
	}

	public void onRewardVideoBarClick()
	{
		ByteDance.Union.SDK.ToastText("点击广告");
	}

	public void onRewardAdClose()
	{
		ByteDance.Union.SDK.ToastText("激励视频关闭");
	}

	public void onRewardAdComplete()
	{
		ByteDance.Union.SDK.ToastText("激励视频完成");
	}

	public void onRewardVerify(string str)
	{
		ByteDance.Union.SDK.ToastText("激励视频奖励" + str);
	}

	public void onRewardDisable()
	{
		ByteDance.Union.SDK.ToastText("平台激励视频关闭");
	}

	public void onFullScreenError(string errlog)
	{
		ByteDance.Union.SDK.ToastText("全屏广告错误日志" + errlog);
	}

	public void onFullScreenADShow()
	{
		ByteDance.Union.SDK.ToastText("全屏广告播放");

	}

	public void onFullScreenADVideoBarClick()
	{
		ByteDance.Union.SDK.ToastText("全屏广告被点击");

	}

	public void onFullScreenADClose()
	{
		ByteDance.Union.SDK.ToastText("全屏广告关闭");

	}

	public void onFullScreenVideoComplete()
	{
		ByteDance.Union.SDK.ToastText("全屏广告完成");

	}
	public void onFullScreenSkippedVideo()
	{
		ByteDance.Union.SDK.ToastText("跳过全屏广告");
	}
	public void onFullScreenDisable()
	{
		ByteDance.Union.SDK.ToastText("平台全屏广告关闭");
	}
}
