/*
 * Carries the two results of processing an ldedit: command back to Main: the deserialized document
 * description and the path of its XML file. Main later moves that file and names the downloaded
 * document after it.
 */
using LDEditNow.WSClient.Contracts;
using System;
using System.Windows.Forms;
using LDEditNow.WSClient;
using Microsoft.Win32;
using TalreTo;
using LDEditNow;
using TalreTo.config;
using TalreTo.util;
using NLog;
using System.Configuration.Assemblies;
using alrifen.Resources;
using TalreTo.bean;
using TalreTo.logic;
namespace alrifen
{
    public class CommandProcessResult
    {
        public EditNowDocument Document { get; set; }
        public String FilePath { get; set; }
    }
}
