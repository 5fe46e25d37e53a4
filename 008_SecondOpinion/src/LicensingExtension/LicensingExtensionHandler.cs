/*
 * Decides whether the server may keep running after a failed licence check by granting a seven-day
 * grace window. The window's start date is stored as JSON encrypted by S3DS in the ServerVars row
 * whose type is "LFExtension". IsWithinGracePeriod reads and decrypts that row, stamps today's
 * date on first use, and counts the days left against a date fetched over NTP, using the local UTC
 * clock when NTP fails. ResetLFExtension writes the sentinel record back so that the next failing
 * check starts a new window. Each evaluation is logged at error level.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using log4net;
using Newtonsoft.Json;
using S3DSEncDec;

namespace SecondOpinion.LicensingExtension {
  public class LicensingExtensionHandler {
    private S3DS soEnc = new S3DS();

    /// <summary>
    /// This is the sentinel record. A stored start date equal to this one means the window has not
    /// started yet.
    /// </summary>
    private ExtensionInfo EmptyInfo = new ExtensionInfo {
      InitialExtensionUTCDate = new DateTime(2000, 1, 1, 0, 0, 0)
    };

    /// <summary>
    /// Returns both parts null when the row is missing. Returns only ServerVar set when decryption
    /// or deserialization throws, because the exception is discarded. Callers treat a null
    /// ExtensionInfo as tamper.
    /// </summary>
    private ExtensionInfoAndServerVar GetCurrentExtensionInfoAndServerVar(UnitOfWorkScope unitOfWork) {
      var lfEval = new ExtensionInfoAndServerVar();

      #region Set LFExtension Server var
      lfEval.ServerVar = unitOfWork.DbContext.ServerVars.Where(x => x.ServerVarType == "LFExtension").FirstOrDefault();
      if (lfEval.ServerVar == null) {
        return lfEval;
      }

      #region Decrypt ServerVar and set to a C# Object...
      try {
        var json = soEnc.DecryptData(lfEval.ServerVar.Data);
        lfEval.ExtensionInfo = JsonConvert.DeserializeObject<ExtensionInfo>(json);
      } catch (Exception) {

      }
      #endregion
      #endregion

      return lfEval;
    }

    private GracePeriodEvaluation GetAndSaveGracePeriodEvaluation(ExtensionInfoAndServerVar eis, UnitOfWorkScope unitOfWork) {
      var gracePeriodEvaluation = new GracePeriodEvaluation();
      // ExtensionInfo is only set after ServerVar was found, so ServerVar is non-null inside this
      // branch.
      if(eis.ExtensionInfo != null) {
        gracePeriodEvaluation.HasTamper = false;
        // This is the first evaluation after a reset: stamp today's local UTC date, save it
        // encrypted, and report the full seven days.
        if(eis.ExtensionInfo.InitialExtensionUTCDate == EmptyInfo.InitialExtensionUTCDate) {
          eis.ExtensionInfo.InitialExtensionUTCDate = DateTime.UtcNow.Date;
          var json = soEnc.EncryptData(JsonConvert.SerializeObject(eis.ExtensionInfo));
          eis.ServerVar.Data = json;
          unitOfWork.DbContext.SaveChanges();
          gracePeriodEvaluation.IsWithinGracePeriod = true;
          gracePeriodEvaluation.GracePeriodDaysLeft = 7; //initial set
        } else {
          const int GP_DAYS = 7;
          var TIME_ELAPSED_DATE = eis.ExtensionInfo.InitialExtensionUTCDate.AddDays(GP_DAYS);
          var currentTime = GetCurrentDate();
          // Both dates are at midnight, so Days is a whole number. If the window starts on day D
          // and the network date is D+3, then D+7 minus D+3 leaves 4. On D+7 the result is 0 and
          // the window is closed.
          gracePeriodEvaluation.GracePeriodDaysLeft = (TIME_ELAPSED_DATE - currentTime).Days;
          if(gracePeriodEvaluation.GracePeriodDaysLeft > 0) {
            gracePeriodEvaluation.IsWithinGracePeriod = true;
          }
        }
      }
      return gracePeriodEvaluation;
    }

    /// <summary>
    /// Returns true at once when canContinue is already true, without touching the database.
    /// Otherwise it returns whether the stored window is still open, and false when no readable
    /// record exists.
    /// </summary>
    public bool IsWithinGracePeriod(bool canContinue) {
      //If canContinue is false also continue evaluation, as evaluation might be true.
      if (!canContinue) {
        using (var unitOfWork = new UnitOfWorkScope()) {
          var extensionInfoAndServerVar = GetCurrentExtensionInfoAndServerVar(unitOfWork);

          if(extensionInfoAndServerVar.ExtensionInfo == null) {
            LogAndSendExtension(null);
          } else {
            var gracePeriodEvaluation = GetAndSaveGracePeriodEvaluation(extensionInfoAndServerVar, unitOfWork);
            canContinue = gracePeriodEvaluation.IsWithinGracePeriod;
            LogAndSendExtension(gracePeriodEvaluation);
          }
        }
      }
      return canContinue;
    }

    /// <summary>
    /// Creates the row when it is missing and saves once so that it is inserted, then stores the
    /// encrypted sentinel. The next IsWithinGracePeriod(false) call then restarts the seven-day
    /// window.
    /// </summary>
    public void ResetLFExtension() {
      using (var unitOfWork = new UnitOfWorkScope()) {
        var serverVar = unitOfWork.DbContext.ServerVars.Where(x => x.ServerVarType == "LFExtension").FirstOrDefault();
        if (serverVar == null) {
          serverVar = new ServerVar();
          serverVar.ServerVarType = "LFExtension";
          unitOfWork.DbContext.Add(serverVar);
          unitOfWork.DbContext.SaveChanges();
        }
        serverVar.Data = soEnc.EncryptData(JsonConvert.SerializeObject(EmptyInfo));

        unitOfWork.DbContext.SaveChanges();
      }
    }

    private void LogAndSendExtension(GracePeriodEvaluation currentGracePeriodEvaluation) {
      string toLog = "Server license issue!" + Environment.NewLine;
      // A null evaluation means no readable record was found, and it is reported the same way as a
      // set tamper flag.
      if (currentGracePeriodEvaluation == null || currentGracePeriodEvaluation.HasTamper) {
        toLog += "DETECTED TAMPER!";
      } else {
        toLog += "IsWithinGracePeriod: " + currentGracePeriodEvaluation.IsWithinGracePeriod.ToString() + Environment.NewLine +
        "GracePeriodDaysLeft: " + currentGracePeriodEvaluation.GracePeriodDaysLeft.ToString();
      }

      SecondOpinionBus.Instance.Log.Error(toLog);
    }

    #region NTP Retrieve..
    /// <summary>
    /// Any exception from DNS, the socket or the one-second timeouts is caught, and the fallback
    /// date is returned at midnight.
    /// </summary>
    private DateTime GetNetworkUTCDateOrYear2000Date() {
      DateTime dt = new DateTime(2000, 1, 1, 0, 0, 0);
      dt = dt.Date;
      try {
        // NTP message size (RFC 2030)
        byte[] ntpData = new byte[48];

        //Setting the Leap Indicator, Version Number and Mode values
        ntpData[0] = 0x1B; //LI = 0 (no warning), VN = 3 (IPv4 only), Mode = 3 (Client Mode)

        // Uses the NTPServer app setting when present, otherwise the public pool, and only the
        // first resolved address.
        var addresses = Dns.GetHostEntry(System.Configuration.ConfigurationManager.AppSettings["NTPServer"] ?? "pool.ntp.org").AddressList;

        //The UDP port number assigned to NTP is 123
        var ipEndPoint = new IPEndPoint(addresses[0], 123);
        //NTP uses UDP

        using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp)) {
          socket.SendTimeout = 1000; //1 second timeout...
          socket.ReceiveTimeout = 1000; //1 second timeout...
          socket.Connect(ipEndPoint);

          socket.Send(ntpData);
          socket.Receive(ntpData);
          socket.Close();
        }

        //Offset to get to the "Transmit Timestamp" field (time at which the reply 
        //departed the server for the client, in 64-bit timestamp format."
        const byte serverReplyTime = 40;

        //Get the seconds part
        ulong intPart = (ulong)ntpData[serverReplyTime] << 24 | (ulong)ntpData[serverReplyTime + 1] << 16 | (ulong)ntpData[serverReplyTime + 2] << 8 | (ulong)ntpData[serverReplyTime + 3];

        //Get the seconds fraction
        ulong fractPart = (ulong)ntpData[serverReplyTime + 4] << 24 | (ulong)ntpData[serverReplyTime + 5] << 16 | (ulong)ntpData[serverReplyTime + 6] << 8 | (ulong)ntpData[serverReplyTime + 7];

        // The fraction is in units of 2^-32 seconds, so a fractPart of 0x80000000 adds 500 ms. The
        // total counts milliseconds from the epoch used on the next line.
        ulong milliseconds = (intPart * 1000) + ((fractPart * 1000) / 0x100000000L);

        //**UTC** time
        DateTime networkDateTime = (new DateTime(1900, 1, 1)).AddMilliseconds((long)milliseconds);
        // Keeps only the date part so that GetAndSaveGracePeriodEvaluation works in whole days.
        dt = networkDateTime.Date;
      } catch (Exception) {

      }
      return dt;
    }
    #endregion

    #region GetCurrentDate
    private DateTime GetCurrentDate() {
      var netWorkDate = GetNetworkUTCDateOrYear2000Date();
      // A result in the fallback year means the NTP request failed, so the local UTC date is used
      // instead.
      if(netWorkDate.Year == 2000) {
        netWorkDate = DateTime.UtcNow.Date;
      }
      return netWorkDate;
    }
    #endregion

    #region Internal classes
    /// <summary>
    /// Pairs the tracked row with its decrypted contents so that a newly stamped date can be
    /// written back through the same unit of work.
    /// </summary>
    private class ExtensionInfoAndServerVar {
      public ExtensionInfo ExtensionInfo { get; set; }
      public ServerVar ServerVar { get; set; }
      public ExtensionInfoAndServerVar() {
        ExtensionInfo = null;
        ServerVar = null;
      }
    }

    private class ExtensionInfo {
      public DateTime InitialExtensionUTCDate { get; set; }
    }

    /// <summary>
    /// The defaults describe a failed check with HasTamper set. Only a successfully decrypted
    /// record clears HasTamper.
    /// </summary>
    private class GracePeriodEvaluation {
      public bool IsWithinGracePeriod { get; set; }
      public int GracePeriodDaysLeft { get; set; }
      public bool HasTamper {get; set;}
      public GracePeriodEvaluation() {
        IsWithinGracePeriod = false;
        GracePeriodDaysLeft = 0;
        HasTamper = true;
      }
    }
    #endregion
  }
}
