// The shop scene (Store) and its data: roles for sale (RoleAbility.isStore) and props (StoreConf).
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// The purchase panels start hidden. 确认 and 取消 are children of storeBuy and 确定 is a child
        /// of storeBuyEnd, so they show only while their panel is active.
        /// </summary>
        static void BuildStore()
        {
            var (mc, canvas) = Common("");
            mc.MoneyText = Ui.Text("MoneyText", canvas);
            Ui.Image("InfoPicture", canvas);
            Ui.Text("InfoText", canvas);
            GameObject sv = Ui.Obj("SVStore", canvas);
            SVStore store = sv.AddComponent<SVStore>();
            store.storeBuy = Ui.Panel("storeBuy", canvas, false);
            store.confPriceText = Ui.Text("confPriceText", store.storeBuy.transform);
            store.storeBuyEnd = Ui.Panel("storeBuyEnd", canvas, false);
            store.storeBuyEndText = Ui.Text("storeBuyEndText", store.storeBuyEnd.transform);
            // StoreCard is set by StoreAssets during GameAssets.Register, before any scene loads.
            store.Card = GameAssets.StoreCard;
            store.SvContent = Ui.Obj("SvContent", sv.transform);
            Ui.Button("购买", canvas, store.OpenStoreBuy);
            Ui.Button("确认", store.storeBuy.transform, store.StoreBuy);
            Ui.Button("取消", store.storeBuy.transform, () => store.CloseUI(store.storeBuy));
            Ui.Button("确定", store.storeBuyEnd.transform, () => store.CloseUIRefresh(store.storeBuyEnd));
            GameMenu(canvas);
        }
    }

    public static partial class GameAssets
    {
        public static GameObject StoreCard;

        /// <summary>
        /// This edits the role's already registered RoleAbility instead of creating one; Register
        /// runs Units before StoreAssets. needFirst names other entries, so 双发豌豆射手 lists 寒冰射手.
        /// </summary>
        static void Store(string role, int price, params string[] needFirst)
        {
            RoleAbility r = Resources.Load<RoleAbility>("RoleAbility/" + role);
            r.isStore = true;
            r.storePrice = price;
            r.storeDescribe = role + "：商品介绍（占位）";
            r.storeNeedFirst.AddRange(needFirst);
        }

        /// <summary>
        /// Unlike Store, this creates and registers a new StoreConf. It returns the asset so the
        /// caller can flag it, as 旧铲子 is marked 不启用.
        /// </summary>
        static StoreConf Prop(string name, int price, params string[] needFirst)
        {
            StoreConf c = Asset<StoreConf>("StoreConf/" + name);
            c.confName = name;
            c.confImg = Sprite.Create(name);
            c.price = price;
            c.confDescribe = name + "：道具介绍（占位）";
            c.needFirst.AddRange(needFirst);
            return c;
        }

        static void StoreAssets()
        {
            Store("土匪", 50);
            Store("寒冰射手", 100, "豌豆射手");
            Store("坚果墙", 80);
            Store("双发豌豆射手", 200, "寒冰射手");
            Prop("橙色小推车", 150);
            Prop("金色小推车", 300, "橙色小推车");
            Prop("旧铲子", 10).不启用 = true;

            StoreCardController card = Ui.Card<StoreCardController>("StoreCard");
            StoreCard = card.gameObject;
            card.Picture = Ui.Image("Picture", StoreCard.transform);
            card.Price = Ui.Text("Price", StoreCard.transform);
            // The bought and cantBuyMask overlays use placeholder sprites named 已购买 and 不可购买.
            card.bought = Ui.Image("bought", StoreCard.transform, "已购买").gameObject;
            card.cantBuyMask = Ui.Image("cantBuyMask", StoreCard.transform, "不可购买").gameObject;
        }
    }
}
