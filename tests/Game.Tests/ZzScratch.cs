using System.Linq;
using UnityEngine;
using Xunit;
using zalsario;
public class ZzScratch : GameTest
{
	[Fact]
	public void Shrine()
	{
		GameScenes.Enter("ui_hub");
		Engine.Step(38);
		var b = Find("ui_hub_ngui(Clone)/shrineButton");
		var tw = b.GetComponent<TweenRotation>();
		System.Console.WriteLine("onFinished " + tw.onFinished.Count + " enabled " + tw.enabled);
		UICamera.Click(b);
		System.Console.WriteLine("after click enabled " + tw.enabled + " factor " + tw.tweenFactor);
		Engine.Step(40);
		System.Console.WriteLine("after 40 enabled " + tw.enabled + " factor " + tw.tweenFactor + " view disabled " + GameScenes.FieldOf<object>(Object.FindObjectOfType<StartLevelPanelView>(), "<viewDisabled>k__BackingField"));
		Engine.Step(200);
		System.Console.WriteLine(string.Join(",", GameScenes.Roots().Select(r => r.Split(' ')[0])));
		System.Console.WriteLine(string.Join("\n", Debug.Lines.Skip(5)));
	}
}
