/*
 * Helpers for the forms' Excel steps. TryBuildExcel reads a workbook and turns any read failure
 * into a logged message and a null. SelectSheet asks the user which sheet of an ExcelFile to use.
 */
using System;
using System.Windows.Forms;
using Alpha.UtilidadesCalnonix.GeneralLIb.Models.Winforms;
using Alpha.UtilidadesCalnonix.GeneralLIb.Util;
using DevExpress.XtraSplashScreen;
using ObreLia.ProcesoExcelDJCP.Lib.Excel;

namespace ObreLia.ProcesoExcelDJCP.UI
{
    public static class Shared
    {
        // The workbook, or null when the file can't be read.
        public static ExcelFile TryBuildExcel(string fileName, SplashScreenManager splash)
        {
            try
            {
                return new ExcelFile(fileName);
            }
            catch (Exception ex)
            {
                // The wait form is closed first, so the error prompt does not come up while it is
                // still showing.
                if (splash.IsSplashFormVisible) splash.CloseWaitForm();
                WinformsUtil.LogAndPromt(ex, "No se pudo leer el archivo excel.");
                return null;
            }
        }

        public static void SelectSheet(ExcelFile excel)
        {
            using (var prompt = new Prompt())
            {
                var SheetName = prompt.PromptForText($"Hojas: {string.Join(", ", excel.SheetNames)}. ¿Cuál usar?", "Seleccionar hoja", 400, 150);
                // Only an accepted prompt changes the sheet. A cancelled one keeps the current
                // selection, which is the first sheet on a new ExcelFile.
                if (prompt.DialogResult == DialogResult.OK)
                {
                    excel.SelectSheet(SheetName);
                }
            }
        }
    }
}
