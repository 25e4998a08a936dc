using Prime31;
using StandIn;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuOpensSignedInWithCoinsAndXp()
	{
		var game = new Game("Menu", "TotalMoney", "1500", "TotalXP", "42");
		game.Do("wait 3");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.False(Game.Any("signin").activeSelf);
		Assert.True(Game.Obj("signout").activeSelf);
		Assert.Equal("1500", Game.Text("totalcoins"));
		Assert.Equal("42", Game.Text("skilltext"));
		Assert.Equal(0.42f, Game.Obj("play").transform.position.y, 2);
	}
}
