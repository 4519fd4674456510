<%@ WebService Language="C#" Class="WSdfonline" %>
// Stand-in for the WSdfonline SOAP web service, for running the site here: DispArt and PrevisioneArrivi
// answer the rows of dati.xml beside it for the article code given.
using System.Data;
using System.Web.Services;

[WebService(Namespace = "http://tempuri.org/")]
public class WSdfonline : WebService
{
    [WebMethod]
    public DataTable DispArt(string CodArt)
    {
        return Leggi("DispArt", CodArt);
    }

    [WebMethod]
    public DataTable PrevisioneArrivi(string CodArt)
    {
        return Leggi("PrevisioneArrivi", CodArt);
    }

    private DataTable Leggi(string tabella, string CodArt)
    {
        DataSet ds = new DataSet();
        ds.ReadXml(Server.MapPath("dati.xml"));
        DataTable t = ds.Tables[tabella].Clone();
        foreach (DataRow r in ds.Tables[tabella].Rows)
            if ((string)r["CodArt"] == CodArt)
                t.ImportRow(r);
        return t;
    }
}
