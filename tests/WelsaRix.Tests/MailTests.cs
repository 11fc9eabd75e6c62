/*
 * Checks contacts fetched from the mail server, both through the panel's address book pages and
 * directly through Exchange.LoadExContacts with form login and with basic authentication. The
 * panel test drives one logged-in Panel through button posts in order, so each step works on the
 * page the previous post left.
 */
using System;
using System.Collections.Generic;
using WelsaRix.Tests;
using static WelsaRix.Tests.Panel;
using Xunit;

// Contacts from the mail server (Exchange) through the address book and the mail stand-in.
public class MailTests
{
    const string Url = "http://127.0.0.1:8083/exchange/";

    [Fact]
    public void ExchangeContactsAreListedSearchedAndAdded()
    {
        Panel p = new Panel().Login();
        p.Submit("imgAddRecp");
        p.Submit("imgExchange");
        // (?s) lets . cross line breaks, so the match also fixes the order in which the contacts
        // are listed.
        Assert.Matches("(?s)Paula Price.*Pine Ltd.*555-0301.*Quinn Quade.*Rita Reyes", p.Html);
        Assert.DoesNotContain("Carol Chen", p.Html);
        p.Submit("imgSearch", F("txtSearch", "quill"));
        Assert.Contains("Quinn Quade", p.Html);
        Assert.DoesNotContain("Paula Price", p.Html);
        // Ticks the first grid row, which after the search is the only match, and saves it as a
        // recipient.
        p.Submit("btnSave", F("GridView1$ctl02$chkSel", "on"));
        p.Submit("imgAddRecp");
        p.Submit("btnViewRecp");
        Assert.Matches("(?s)Quinn Quade.*555-0302", p.Html);
    }

    static string Names(List<FXRecipient> contacts)
    {
        // Joins name, company and fax with '|' and the contacts with ', ', so one string
        // comparison checks both the contents and the order.
        return string.Join(", ", contacts.ConvertAll(c => c.RecipientName + "|" + c.RecipientCompany + "|" + c.RecipientFax));
    }

    [Fact]
    public void WebDavGivesTheContactsWithAFaxByFormLoginOrBasic()
    {
        Exchange ex = new Exchange();
        Assert.Equal("Paula Price|Pine Ltd|555-0301, Quinn Quade|Quill Inc|555-0302", Names(ex.LoadExContacts("alice", "alice123", true, Url, "CORP")));
        Assert.Equal("Paula Price|Pine Ltd|555-0301, Quinn Quade|Quill Inc|555-0302", Names(ex.LoadExContacts("alice", "alice123", false, Url, "CORP")));
        // This password holds characters that are special in URL and form encoding.
        Assert.Equal("Tina Tate|Tate Inc|555-0304", Names(ex.LoadExContacts("dave", "d&v+1%", true, Url, "CORP")));
        Assert.Throws<Exception>(() => ex.LoadExContacts("alice", "wrong", false, Url, "CORP"));
        // A refused form login sets no cookie, so the search is refused; a second good login must not wait on the first.
        Assert.Throws<Exception>(() => ex.LoadExContacts("alice", "wrong", true, Url, "CORP"));
        // The count must be 2 after the refused call.
        Assert.Equal(2, ex.LoadExContacts("alice", "alice123", true, Url, "CORP").Count);
    }
}
