using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The surgery level played step by step, one test a step after the steps before it.</summary>
public class SurgeryTests : Surgery
{
	[Fact]
	public void InjectionIsPushedThenGoesBackAndTheMarkerComesIn()
	{
		Engine.Run(1.5f);
		Assert.Equal(-7f, X(0), 3);
		Assert.True(Shown(injTarget, 0));
		Assert.Equal(2, ToolNo);
		Drop(0, injTarget);
		Assert.Equal("Untagged", trays[0].tag);
		Assert.Same(injTarget.transform, plunger.transform.parent.parent);
		Engine.Run(0.2f);
		float y = plunger.transform.localPosition.y;
		plunger.GetComponent<InjectionAnimation_Script>().PointerClick();
		Assert.Equal(1, Seen("sound _injectionInsertSound"));
		Engine.Run(1f);
		Assert.True(plunger.transform.localPosition.y > y + 30f);
		Engine.Run(2.6f);
		Assert.Same(trays[0].transform, plunger.transform.parent.parent);
		Assert.False(Shown(plunger));
		Assert.Equal(616f, X(0), 3);
		Assert.Equal(-7f, X(1), 3);
		Assert.True(Shown(markerTarget, 1));
		Assert.Equal(3, ToolNo);
	}

	[Fact]
	public void MarkerDrawsTheLineOnlyWhenDraggedDownThenTheKnifeComesIn()
	{
		Injection();
		Drop(1, markerTarget);
		Assert.Same(markerTarget.transform, marker.transform.parent);
		Engine.Run(0.2f);
		Image line = markerTarget.transform.GetChild(0).GetComponent<Image>();
		for (int y = 0; y < 50; y++) { Input.mousePosition = new Vector3(0f, y, 0f); marker.Marker_Drag(); }
		Assert.Equal(0f, line.fillAmount);
		Strokes(marker.Marker_Drag, 150);
		Assert.Equal(1f, line.fillAmount);
		Assert.Equal("Untagged", marker.tag);
		Engine.Run(3.6f);
		Assert.Same(trays[1].transform, marker.transform.parent);
		Assert.Equal(616f, X(1), 3);
		Assert.Equal(-7f, X(2), 3);
		Assert.True(Shown(knifeTarget, 2));
	}

	[Fact]
	public void KnifeCutsAndBleedsAsItIsDraggedDownThenTheTissueComesIn()
	{
		Injection();
		Marker();
		Drop(2, knifeTarget);
		Engine.Run(0.2f);
		Strokes(knife.KnifeDrag, 90);
		Assert.InRange(blood.GetComponent<Image>().fillAmount, 0.5f, 0.56f);
		Assert.Equal(blood.GetComponent<Image>().fillAmount, knifeTarget.transform.GetChild(0).GetComponent<Image>().fillAmount);
		Strokes(knife.KnifeDrag, 90);
		Assert.Equal(1f, blood.GetComponent<Image>().fillAmount);
		Assert.False(Shown(markerTarget, 0));
		Engine.Run(3.6f);
		Assert.Equal(616f, X(2), 3);
		Assert.Equal(-7f, X(3), 3);
		Assert.True(Shown(blood, 0));
	}

	[Fact]
	public void TissueWipesTheBloodAndFillsTheBarThenTheSpreaderHintShows()
	{
		Injection();
		Marker();
		Knife();
		MoveTool tray = trays[3].GetComponent<MoveTool>();
		tray.BeginDrag();
		Move(blood, tray.Drag);
		Engine.Run(0.1f);
		Assert.Equal(0.95f, blood.GetComponent<Image>().color.a, 3);
		Assert.Equal(0.05f, tissue.transform.GetChild(0).GetComponent<Image>().color.a, 3);
		Assert.True(bar.transform.GetChild(0).GetComponent<Image>().fillAmount > 0f);
		Tissue();
		Assert.True(blood.GetComponent<Image>().color.a <= 0f);
		Assert.False(tissue.activeSelf);
		Assert.Equal(0f, bar.transform.GetChild(0).GetComponent<Image>().fillAmount);
		Assert.Equal(616f, X(3), 3);
		Assert.Equal(-7f, X(4), 3);
		Assert.True(Shown(strecherTarget, 0));
	}

	[Fact]
	public void SpreaderOpensTheWoundInNineTapsThenTheMembraneHintShows()
	{
		Injection();
		Marker();
		Knife();
		Tissue();
		Drop(4, strecherTarget);
		Assert.False(Shown(strecherTarget, 0));
		Taps(handle.transform.parent.parent.GetComponent<StrecherAnimation>().handle_click, 8);
		Assert.Equal(560f, wound.GetComponent<RectTransform>().sizeDelta.x);
		Assert.True(bar.transform.GetChild(0).GetComponent<Image>().fillAmount > 0.8f);
		Taps(handle.transform.parent.parent.GetComponent<StrecherAnimation>().handle_click, 1);
		Assert.Equal(630f, wound.GetComponent<RectTransform>().sizeDelta.x);
		Assert.Equal(414f, wound.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta.x);
		Engine.Run(2f);
		Assert.Equal(616f, X(4), 3);
		Assert.Equal(-7f, X(5), 3);
		Assert.True(Shown(jhilriC.transform.GetChild(0).gameObject, 0));
		Assert.Equal(0f, bar.transform.GetChild(0).GetComponent<Image>().fillAmount);
	}
}
