using System.Text;
using itpak.SetApl_Module;
using itpak.Solronix;
using Xunit;

namespace itpak.Tests
{
    /// <summary>
    /// The parsing of instrument replies and errors. Sending and receiving can't run under Mono:
    /// ComPortManage.Open creates the port through ComFactory, and ComPortManage's receive methods
    /// name FormGuidance; both classes hold WPF parts that Mono can't load.
    /// </summary>
    public class ComPortManageTests : ProgramTest
    {
        private const string Port = "COM150";

        public ComPortManageTests()
        {
            CommonModuleHelper.ClearUsbSTData();
        }

        // A frame a two-way gauge sends by itself (data button) becomes the text that is shown
        // and written; an error frame becomes its "91n" code, kept as the port's error.
        [Theory]
        [InlineData("0AF0A06000123450300\r", "12.345mm")]
        [InlineData("0AF0A06000001256200\r", "-1.25")]
        [InlineData("913\r", "913")]
        [InlineData("0AF0A\u00C1\r", "919")]
        public void AFrameFromAGaugeIsParsedIntoItsDisplay(string frame, string display)
        {
            ComPortManage.AddKikiGroup(Port, new KikiGroup());
            ComPortManage.OpenComNameArray = new[] { Port };
            ComPortManage.RecieveData = new[] { CommonModuleHelper.BytesToString(Encoding.GetEncoding(28591).GetBytes(frame)) };
            ComPortManage.QueryData = new[] { false };
            CommonModuleHelper.AddUsbSTData(Port, new USB_ST_DATA { NewOldType = ComPortConnect.CON_NEW });
            string[] result;

            new ComPortReceiveEvent().Execute(0, out result, ComPortReceiveEvent.FROM_FORM_GUIDANCE);

            Assert.Equal(display, result[0]);
            bool isError = display.StartsWith("91");
            Assert.Equal(isError ? display : string.Empty, CommonModuleHelper.GetUsbSTData(Port).ErrCode);
            Assert.Equal(string.Empty, ComPortManage.RecieveData[0]);
            // The run writes the reading only while the port has no error.
            Assert.Equal(!isError, CommonModuleHelper.IsCheckMeasureData(display, Port));
        }

        // A one-way gauge's reply is used only when it is a reading of the expected form.
        [Theory]
        [InlineData("01A+00012.345", true)]
        [InlineData("913", false)]
        [InlineData("01A+0012", false)]
        [InlineData("01A+000AB.345", false)]
        [InlineData("ST1000000000", false)]
        public void AOneWayReplyIsCheckedBeforeItIsUsed(string reply, bool used)
        {
            CommonModuleHelper.AddUsbSTData(Port, new USB_ST_DATA { NewOldType = ComPortConnect.CON_OLD });

            Assert.Equal(used, CommonModuleHelper.IsCheckMeasureData(reply, Port));
        }

        // The header of a reply to a request decides what it means before any data is parsed.
        [Theory]
        [InlineData("51", "SerialNo", "0AF010869999100\r", 0)]      // the value
        [InlineData("51", "SerialNo", "0AF0100\r", 0)]              // no data: the value is cleared
        [InlineData("51", "SerialNo", "914\r", 4)]                  // error 4
        [InlineData("51", "SerialNo", "0AF09\r", -102)]             // "09" echoed: sent again once
        [InlineData("51", "SerialNo", "0AF020112\r", -9)]           // another command's answer
        [InlineData("51", "SerialNo", "0AF010115\r", -111)]         // not supported by this gauge
        [InlineData("51", "SerialNo", "0AF0104123\r", -9)]          // length and data disagree
        [InlineData("50", "UserMngNo", "0AF830106\r", 0)]           // write acknowledged
        [InlineData("50", "UserMngNo", "0AF830107\r", -113)]        // write not acknowledged
        [InlineData("50", "UserMngNo", "08F8F01F0\r", -9)]          // refused write
        [InlineData("53", "ItnHidMode", "S1\r", 0)]                 // an ITN's echo
        [InlineData("51", "DataOutDisp", "09F0A123456780200\r", 0)] // NAK with the reading
        [InlineData("51", "DataOutDisp", "09F0A1234\r", -9)]        // NAK of the wrong length
        public void AReplyToARequestIsTold(string reqType, string key, string frame, int expected)
        {
            KikiItem item = new KikiGroup().GetKikiItemKey(key);
            item.Val = "old";
            var manage = new ComPortManage();

            Assert.Equal(expected, manage.ParseRecvData(Encoding.ASCII.GetBytes(frame), item, reqType, manage.GetCmdCode(item, reqType)));

            switch (frame)
            {
                case "0AF010869999100\r":
                    Assert.Equal("69999100", item.Val);
                    break;
                case "0AF0100\r":
                    Assert.Equal(string.Empty, item.Val);
                    break;
                case "914\r":
                    Assert.False(string.IsNullOrEmpty(item.ValError));
                    break;
                case "S1\r":
                    Assert.Equal("1", item.RetVal);
                    break;
                case "09F0A123456780200\r":
                    Assert.Equal("123456.78", item.Val);
                    Assert.Equal("mm", item.ValUnit);
                    break;
            }
        }
    }
}
