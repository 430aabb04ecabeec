using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : SceneTest
{
    [Fact]
    public void M1_StartShowsMenuBannerSkinsAndEnglishArt()
    {
        Assert.True(Active("main"));
        Assert.True(Get<AdmobMng>("AdmobMng").bannerView.IsShown);
        Assert.Equal(new[] { "skinlist0.png", "skinlist1.png", "skinlist2.png" },
            Directory.GetFiles(data + "/DCIM/test/skin").Select(Path.GetFileName).OrderBy(f => f));
        Assert.Equal("main_title_spr1", Get<Image>("UIMng/main_title").sprite.name);
        Assert.Equal("stick_speed_spr1", Get<Image>("UIMng/stick_speed").sprite.name);
    }
}
