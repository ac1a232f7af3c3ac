/*
 * Checks the store scene: the order and state of its cards, the info panel, and buying with the
 * player's coins. The starter profile owns 土匪 and has no coins, and the initial card states follow
 * from that.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class StoreTests
    {
        /// <summary>
        /// Unlike Play.All, this also scans inactive objects.
        /// </summary>
        static StoreCardController[] Cards() => UnityEngine.Engine.SceneObjects()
            .Select(g => g.GetComponent<StoreCardController>()).Where(c => c != null).ToArray();
        static StoreCardController Card(string name) => Cards().Single(c => c.Picture.sprite.name == name);

        [Fact]
        public void CardsListRolesThenPropsCheapestFirstWithTheirStates()
        {
            Play.Start();
            Play.Do("load Store");
            Assert.Equal(new[] { "土匪", "坚果墙", "寒冰射手", "双发豌豆射手", "橙色小推车", "金色小推车" }, Cards().Select(c => c.Picture.sprite.name));
            // 土匪 is owned, so it shows as bought and cannot be bought again. 双发豌豆射手 is masked and
            // 金色小推车 is grayed.
            Assert.True(Card("土匪").bought.activeSelf);
            Assert.False(Card("土匪").canBuy);
            Assert.True(Card("双发豌豆射手").cantBuyMask.activeSelf);
            Assert.Equal(Color.gray, Card("金色小推车").GetComponent<Image>().color);
            Assert.True(Card("寒冰射手").canBuy);

            // Buying an owned card does not open the buy dialog.
            Play.Do("click 土匪", "click 购买");
            Assert.False(Play.Obj("storeBuy").activeSelf);
            Play.Do("click 坚果墙");
            Assert.Equal("商品名称:坚果墙\n\n坚果墙：商品介绍（占位）", Play.Text("InfoText"));
            Assert.Equal("坚果墙", Play.Obj("InfoPicture").GetComponent<Image>().sprite.name);
            Play.NoErrors();
        }

        [Fact]
        public void BuyingTakesTheCoinsOnlyWhenThereAreEnough()
        {
            Play.Start();
            MenuController.Instance.SavePlayerMoney(120);
            // With 120 coins the 150-coin cart fails, and no coins are taken and no prop is added.
            Play.Do("load Store", "click 橙色小推车", "click 购买");
            Assert.Equal("150", Play.Text("confPriceText"));
            Play.Do("click 确认");
            Assert.Equal("购买失败", Play.Text("storeBuyEndText"));
            Assert.Equal(120, MenuController.Instance.playerconf.Money);
            Assert.Empty(MenuController.Instance.playerconf.PropList);

            // 寒冰射手 then succeeds: 120 - 100 leaves 20, which is saved and shown in MoneyText.
            // Owning 寒冰射手 clears the mask on 双发豌豆射手.
            Play.Do("click 确定", "click 寒冰射手", "click 购买", "click 确认");
            Assert.Equal("购买成功", Play.Text("storeBuyEndText"));
            PlayerConf saved = ES3.Load<PlayerConf>("Player", "Game/Player/PlayerConf.es3");
            Assert.Equal(20, saved.Money);
            Assert.Contains("寒冰射手", saved.RoleList);
            Play.Do("click 确定");
            Assert.True(Card("寒冰射手").bought.activeSelf);
            Assert.False(Card("双发豌豆射手").cantBuyMask.activeSelf);
            Assert.Equal("20", Play.Text("MoneyText"));
            Play.NoErrors();
        }
    }
}
