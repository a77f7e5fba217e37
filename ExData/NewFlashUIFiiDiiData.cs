/*
 * A FII or DII flow of the flash data: the net value in crore and BOUGHT or SOLD.
 */
namespace ExData
{
    public class NewFlashUIFiiDiiData
    {
        public string Value = "";
        public string BuyOrSold = "";
    }
}
