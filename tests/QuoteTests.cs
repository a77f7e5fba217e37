/*
 * Tests the detailed quote window for futures contracts. Each test signs in first, then opens the
 * window through WorkSpace.Manager inside Ui.Run, so that all form work happens on the single UI
 * thread. The card's labels are compared with the symbol master and with live values from
 * Data.Symbol. Where a value is fed, Ui.Wait polls until the feed has delivered it. The last test
 * uses no window: it checks that a counted reference keeps a token subscribed after the view and
 * trade lists drop it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Core;
using Data;
using WL;
using Xunit;

public class QuoteTests
{
    /// <summary>
    /// Token opened, reopened and closed by the first test, which checks that the counter and the
    /// feed state return to what they were before.
    /// </summary>
    private const int RelianceNearFut = 41001;

    /// <summary>
    /// Ui.Find searches every level below card and requires exactly one match, so a renamed or
    /// duplicated label fails the lookup rather than returning a wrong text.
    /// </summary>
    private static string Label(Control card, string name)
    {
        return Ui.Find<Label>(card, name).Text;
    }

    /// <summary>
    /// The form must hold exactly one CTXDetailedQuoteFuture as a direct child, or Single throws.
    /// </summary>
    private static Control Card(WSForm form)
    {
        return form.Controls.OfType<Prog.CTXDetailedQuoteFuture>().Single();
    }

    [Fact]
    public void DetailedQuoteShowsTheMastersFactsAndTheFedPriceOncePerToken()
    {
        DmaTests.SignIn("demo", "demo@123");
        var messages = new List<string>();
        Ui.Run(() =>
        {
            // Both values are recorded before opening, and the end of the test compares against
            // them, so the result does not depend on what earlier tests left subscribed.
            var before = FeatureMaster.DQCount;
            var held = Feed.IsSubscribed(RelianceNearFut);
            var form = WorkSpace.Manager.Create("FrmCTXDetailedView", RelianceNearFut, WindowsBound.Get("FrmCTXDetailedView"));
            var card = Card(form);
            Assert.Equal("RELIANCE/FUTSTK", Label(card, "lblSymbol"));
            Assert.Equal("Reliance Industries Ltd-NSE", Label(card, "lblCompanyName"));
            Assert.Equal("575", Label(card, "lblMktLotValue"));
            Assert.Equal("28-01-2027", Label(card, "lblexpdatevalue"));
            Assert.Equal(0.05.ToString("0.00"), Label(card, "lblticksizevalue"));
            // Passes only once the label begins with the stored traded price and that price is no
            // longer "0.00", meaning a fed value has reached the card.
            Ui.Wait(() => Label(card, "lblCurrentPrice").StartsWith(Data.Symbol.Value(RelianceNearFut, "SYMBOL_TPRICE")) && Data.Symbol.Value(RelianceNearFut, "SYMBOL_TPRICE") != "0.00");
            Assert.Equal(before + 1, FeatureMaster.DQCount);

            // Creating with the same name and token returns the form that is already open, so a
            // second window is not built and the count stays at before + 1.
            Assert.Same(form, WorkSpace.Manager.Create("FrmCTXDetailedView", RelianceNearFut, WindowsBound.Get("FrmCTXDetailedView")));
            var other = WorkSpace.Manager.Create("FrmCTXDetailedView", 11001, WindowsBound.Get("FrmCTXDetailedView"));
            Assert.NotSame(form, other);
            // A contract without an expiry: the master's facts and no dates.
            Assert.Equal("RELIANCE/" + Symbols.Symbols.GetInstrumentName(11001), Label(Card(other), "lblSymbol"));
            Assert.Equal("Reliance Industries Ltd-NSE", Label(Card(other), "lblCompanyName"));
            Assert.Equal(Symbols.Symbols.MktLot(11001).ToString(), Label(Card(other), "lblMktLotValue"));
            // Joining both date labels and comparing with the empty string checks in one assertion
            // that neither shows anything.
            Assert.Equal("", Label(Card(other), "lblexpdatevalue") + Label(Card(other), "lbllasttradingdatevalue"));
            other.Close();

            // The answer step is queued before the click that raises the box, because Ui hands out
            // steps in queue order; the box's joined texts go into messages.
            Ui.Answer(messages);
            // Control.OnClick is protected, so it is called through reflection to raise the symbol
            // label's Click without a real mouse event.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Ui.Find<Label>(card, "lblSymbol"), new object[] { EventArgs.Empty });
            form.Close();
            Assert.Equal(before, FeatureMaster.DQCount);
            Assert.Equal(held, Feed.IsSubscribed(RelianceNearFut));
        });
        Assert.Contains("Reliance Industries Ltd is a diversified company", messages[0]);
    }

    [Fact]
    public void SpreadAndRatioComeFromTheBestAndTotalBidAndAsk()
    {
        DmaTests.SignIn("demo", "demo@123");
        Ui.Run(() =>
        {
            var form = WorkSpace.Manager.Create("FrmCTXDetailedView", 41007, WindowsBound.Get("FrmCTXDetailedView"));
            var card = (Prog.CTXDetailedQuoteFuture)Card(form);
            // Values are parsed with the invariant culture, so "1412.50" reads with a point as the
            // decimal separator on any machine.
            Func<string, double> v = f => double.Parse(Data.Symbol.Value(41007, f), System.Globalization.CultureInfo.InvariantCulture);
            // The card and the reads below are one quote apart only when no poll came between them.
            Ui.Wait(() =>
            {
                // The card is refreshed and the store is read inside the same condition; once the
                // condition holds, Wait does not ask again.
                card.RefreshCard();
                // bid > 0 skips an empty quote. For bid 100.00 and ask 100.50, the spread is
                // "0.50", the percent is 0.5 / 100.5 * 100 = 0.4975, shown as "0.50%", and totals
                // of 3000 and 2000 give a ratio of "1.50".
                float bid = (float)v("SYMBOL_BID"), ask = (float)v("SYMBOL_ASK");
                return bid > 0 && (ask - bid).ToString("0.00") == Label(card, "cLabel1")
                    && ((ask - bid) / ask * 100f).ToString("N2") + "%" == Label(card, "lblSpreadPercentValue")
                    && (v("SYMBOL_TOTBID") / v("SYMBOL_TOTASK")).ToString("0.00") == Label(card, "lblRatioValue");
            });
            form.Close();
        });
    }

    [Fact]
    public void TheFeedKeepsATokenWhileAReferenceIsHeldAndRaisesUpdateSym()
    {
        DmaTests.SignIn("demo", "demo@123");
        var list = new List<int> { 41010 };
        // The token is added to both the on-demand and the best lists, and then the local list is
        // emptied.
        DataParseSnap.AddOnDemandFnOTokens(list);
        DataParseSnap.BestAddTokens(list);
        list.Clear();
        // This counted reference is what should keep the subscription alive after the view and
        // trade removals below.
        MBP.AddRef(41010);
        Assert.True(Feed.IsSubscribed(41010));
        BList.RemoveViewToken(new List<int> { 41010 });
        BList.RemoveTradeFnOToken(new List<int> { 41010 });
        Assert.True(Feed.IsSubscribed(41010));
        Ui.Run(() =>
        {
            var got = new List<object>();
            EventManager.CommandEventHandler sym = o => got.Add(o);
            // The handler collects every object raised under "UpdateSym". Contains compares boxed
            // ints by value, so the boxed token matches 41010.
            EventManager.Add("UpdateSym", sym);
            Ui.Wait(() => got.Contains(41010));
            // Removing the handler stops it from collecting in later tests.
            EventManager.Remove("UpdateSym", sym);
        });
        // After the reference is released nothing holds the token, so the feed must drop it.
        MBP.ReleaseRef(41010);
        Assert.False(Feed.IsSubscribed(41010));
    }
}
