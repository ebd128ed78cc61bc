/*
 * Appends a routing report for a local device's network to an Excel workbook as a progress
 * command. OnDo opens the file, gets or creates the detail and visual worksheets, and finds the
 * next free detail row. It then calls SaveDevice for each routed device, which writes one detail
 * row and calls RMakeRoute to walk the router references recursively and draw the hop chain.
 * Detail rows and three-row visual blocks advance from the same counters, so rows from earlier
 * runs stay above the new ones.
 */
using System;
using NetworkLib;

using OfficeOpenXml;
using System.IO;

namespace DPatTool
{
    public class MakeReportCommand : BaseProgressCommand
    {
        FileInfo File = null;

        DPat Master = null;

        const string RVisual = "VisualRoutes";
        const string RDetails = "RouteDetails";

        public MakeReportCommand(DPat dev, FileInfo file)
        {
            Master = dev;
            File = file;
            description = "Creating Excel File";
        }

        protected override void OnDo()
        {
            currentStep = "Generating Excel File";

            // Only a local device can generate the report; otherwise an error is raised and the
            // method returns before progress reaches 100.
            if (!Master.isLocal)
            {
                RaiseCommandError(new CommandEventArgs(CommandEvent.Error, "Can't Generate Report for a slave"));
                return;
            }

            ExcelPackage pkg = null;
            try
            {
                pkg = new ExcelPackage(File);

                ExcelWorksheet RouteVisuals = pkg.Workbook.Worksheets[RVisual];

                 ExcelWorksheet RouteDetails= pkg.Workbook.Worksheets[RDetails];

                 // Sheets are looked up by name first so an existing workbook is extended, and are
                 // added only when missing.
                 if (RouteDetails == null)
                 { 
                     RouteDetails = pkg.Workbook.Worksheets.Add(RDetails);
                 }

                 if (RouteVisuals == null)
                 {
                     RouteVisuals = pkg.Workbook.Worksheets.Add(RVisual);
                 }

                //find first row in details worksheet to start at
                int Rows = 2;

                // Scans column A from row 2 until a blank cell so new rows append; on an empty
                // sheet Rows stays 2.
                while (RouteDetails.Cells["A" + Rows.ToString()].Value != null)
                {
                    Rows++;
                }

                //headers
                RouteDetails.Cells["A1"].Value = "Date Created";
                RouteDetails.Cells["B1"].Value = "Index";
                RouteDetails.Cells["C1"].Value = "Router Index";

                RouteDetails.Cells["D1"].Value = "Signal Received Baud Rate";
                RouteDetails.Cells["E1"].Value = "Unit";
                RouteDetails.Cells["F1"].Value = "Signal Received Signal Strength";
                RouteDetails.Cells["G1"].Value = "Unit";
                RouteDetails.Cells["H1"].Value = "Signal Received N Correlation";
                RouteDetails.Cells["I1"].Value = "Unit";

                int Offset = 0;

                for (int i=0;i<Master.DeviceList.Count;i++)
                {
                    // Devices whose Router is 255 are skipped and don't advance Offset, so they
                    // leave no gaps.
                    if (Master.DeviceList[i].Router != 255)
                    {
                        // The detail row is Rows + Offset and the visual block starts at three
                        // times that, since each drawing uses three rows: with Rows = 2, the first
                        // device goes to detail row 2 and visual row 6, the second to rows 3 and
                        // 9.
                        SaveDevice(RouteVisuals, RouteDetails, Offset + Rows, Offset * 3 + Rows * 3, Master.DeviceList[i]);
                         // Uses the index before counting this device, so the fifth of ten devices
                         // reports 40.
                         progress = ((float)i / Master.DeviceList.Count * 100.0f);
                        Offset++;
                    }
                }

                pkg.Save();
                
            }
            catch (Exception e)
            {
                RaiseCommandError(new CommandEventArgs(CommandEvent.Error, e.Message));
            }
            finally
            {
                // Disposal runs whether saving succeeded or failed, and progress is then set to
                // 100 either way.
                if (pkg != null)
                    pkg.Dispose();
            }

            progress = 100;
        }

        void SaveDevice(ExcelWorksheet RouteVisuals, ExcelWorksheet RouteDetails,int DetailOffSet, int VisualOffset, DPat Dev)
        {
            //Details
            string RowNum = DetailOffSet.ToString();

            RouteDetails.Cells["A" + RowNum].Value = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            RouteDetails.Cells["B" + RowNum].Value = Dev.Index;
          
            //Signal Received
            RouteDetails.Cells["D"+RowNum].Value = Dev.Signals[0].BaudRate;
            RouteDetails.Cells["E" + RowNum].Value = "bps";
            RouteDetails.Cells["F" + RowNum].Value = Dev.Signals[0].SignalStrength;
            RouteDetails.Cells["G" + RowNum].Value = "dBuV";
            RouteDetails.Cells["H" + RowNum].Value = Dev.Signals[0].NCorelation;
            RouteDetails.Cells["I" + RowNum].Value = "%";

            // Without a router reference column C stays empty and column J carries an error note
            // instead.
            if (Dev.Router_Ref != null)
            {
                RouteDetails.Cells["C" + RowNum].Value = Dev.Router;
            }
            else
            {
                RouteDetails.Cells["J" + RowNum].Value = "Router not Found Error";
            }

            //Visual
            RouteVisuals.Cells["A1"].Value = "Time Saved";
            RouteVisuals.Cells["A" + VisualOffset.ToString()].Value = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");

            RMakeRoute(RouteVisuals, Dev, VisualOffset);
        }

        //Visual
        void RMakeRoute(ExcelWorksheet RouteVisuals, DPat Target, int VisualOffSet, char Column = 'C', int Depth = 0 )
        {

            // A null target ends the recursion, which is how the chain stops when a hop has no
            // router reference.
            if (Target != null)
            {
                if (!Target.isLocal)
                {
                    RouteVisuals.Cells[Column.ToString() + VisualOffSet].Value = Target.Index;
                
                    if (Target.Router_Ref != null && Target.Router_Ref.isLocal)
                    {
                        // Only when the router is local is the master's Signals entry at Index - 1
                        // written on the row below the index.
                        RouteVisuals.Cells[Column.ToString() + (VisualOffSet + 1)].Value = Master.Signals[Target.Index-1].ToString();
                    }

                    RouteVisuals.Cells[Column.ToString() + (VisualOffSet + 2)].Value = Target.Signals[0].ToString();

                    // Each hop takes two columns, one for its values and one for the arrows: first
                    // hop in C, arrows in D, next hop in E.
                    Column++;

                    RouteVisuals.Cells[Column.ToString() + (VisualOffSet + 1)].Value = "---->";
                    RouteVisuals.Cells[Column.ToString() + (VisualOffSet + 2)].Value = "<----";

                    Column++;
                    RMakeRoute(RouteVisuals, Target.Router_Ref, VisualOffSet, Column, Depth++);
                }
                else
                {
                    // Reaching a local device ends the chain, written as 0 in its column.
                    RouteVisuals.Cells[Column.ToString() + VisualOffSet].Value = 0;
                }

            }
        }
    }
}
