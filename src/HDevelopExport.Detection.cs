/*
 * Runs one HALCON inspection pass over a workpiece image. It converts the image to gray and finds
 * the belt or body edge with CheckEdge. If a usable edge exists, it runs three checks on
 * half-scale copies: print and line checks in CheckPrint, a gray-band border check done inline,
 * and stain and colour checks in CheckZangBan. Ronghe then merges their regions into thirteen
 * defect groups, which are concatenated into one defect object and cut into small images by
 * SmallImage. Stage parameters come from the ExpGetGlobalVar_ getters, not from arguments. Without
 * a usable edge, all stages are skipped and fixed placeholder outputs are returned.
 */
using HalconDotNet;

/// <summary>
/// HDevelopExport 
/// </summary>
public partial class HDevelopExport
{
    /// <summary>
    /// 识别工件主函数
    /// </summary>
    /// <param name="ho_Image">检测图像</param>
    /// <param name="ho_o_HDetectObj">故障区域</param>
    /// <param name="ho_o_HSamllImage">故障小图</param>
    /// <param name="hv_o_TNum">故障数量</param>
    /// <param name="hv_o_TArea">故障面积</param>
    /// <param name="hv_o_TDetectCode">故障码：故障参数+金手指故障+工件外故障+长度</param>
	public void Detection(HObject ho_Image, out HObject ho_o_HDetectObj, out HObject ho_o_HSamllImage, out HTuple hv_o_TNum, out HTuple hv_o_TArea, out HTuple hv_o_TDetectCode)
	{

		// Local iconic variables 

		HObject ho_ImageGray, ho_RegionEdge, ho_RectEdgeHori;
		HObject ho_RectEdgeVert, ho_RectEdge, ho_EdgeDefect;
		HObject ho_ImageZoom=null, ho_RectEdgeHoriZoom=null, ho_RegionEdgeZoom=null;
		HObject ho_BeltLrnZoom=null, ho_RegionTransV=null, ho_RegionDefect1=null;
		HObject ho_RegionDect1_2=null, ho_RegionDect1_3=null, ho_RegionDect1_4=null;
		HObject ho_RegionDefectOut_Islolate=null, ho_RegionDect1_4Temp=null, ho_RegionCuShan=null;
		HObject ho_RegionJieDian=null, ho_RegionXianHen=null, ho_RegionDect1Side=null;
		HObject ho_RegionGray=null, ho_RegionPrint=null, ho_RegionErosion=null;
		HObject ho_RegionBorder=null, ho_RegionLouJ=null, ho_RegionZangWu=null, ho_RegionYouBan=null;
		HObject ho_RegionSeCha=null, ho_RegionHuaHen=null, ho_RegionKaDian=null, ho_RegionBaiDian=null;
		HObject ho_OutDefect1=null, ho_OutDefect2=null, ho_OutDefect3=null;
		HObject ho_OutDefect4=null, ho_OutDefect5=null, ho_OutDefect6=null;
		HObject ho_OutDefect7=null, ho_OutDefect8=null, ho_OutDefect9=null;
		HObject ho_OutDefect10=null, ho_OutDefect11=null, ho_OutDefect12=null;
		HObject ho_OutDefect13=null, ho_o_ImageAff;


		// Local control variables 

		HTuple hv_TNum=null, hv_TEdgeRow=null, hv_TEdgeColumn=null;
		HTuple hv_TArea=null, hv_TNumFinger=null, hv_Area=null;
		HTuple hv_Row2=null, hv_Column=null, hv_TNumNG_1 = new HTuple();
		HTuple hv_TNumNGEdge = new HTuple(), hv_TNumNGAll = new HTuple();
		HTuple hv_tupleRR = null;
		// Initialize local and output iconic variables 
		HOperatorSet.GenEmptyObj(out ho_o_HDetectObj);
		// Every local and output iconic variable starts as an empty object. Each later Dispose
		// call, including the final cleanup, therefore acts on a real object, even on the fallback
		// paths where CheckPrint, CheckZangBan and Ronghe never run.
		HOperatorSet.GenEmptyObj(out ho_o_HSamllImage);
		HOperatorSet.GenEmptyObj(out ho_ImageGray);
		HOperatorSet.GenEmptyObj(out ho_RegionEdge);
		HOperatorSet.GenEmptyObj(out ho_RectEdgeHori);
		HOperatorSet.GenEmptyObj(out ho_RectEdgeVert);
		HOperatorSet.GenEmptyObj(out ho_RectEdge);
		HOperatorSet.GenEmptyObj(out ho_EdgeDefect);
		HOperatorSet.GenEmptyObj(out ho_ImageZoom);
		HOperatorSet.GenEmptyObj(out ho_RectEdgeHoriZoom);
		HOperatorSet.GenEmptyObj(out ho_RegionEdgeZoom);
		HOperatorSet.GenEmptyObj(out ho_BeltLrnZoom);
		HOperatorSet.GenEmptyObj(out ho_RegionTransV);
		HOperatorSet.GenEmptyObj(out ho_RegionDefect1);
		HOperatorSet.GenEmptyObj(out ho_RegionDect1_2);
		HOperatorSet.GenEmptyObj(out ho_RegionDect1_3);
		HOperatorSet.GenEmptyObj(out ho_RegionDect1_4);
		HOperatorSet.GenEmptyObj(out ho_RegionDefectOut_Islolate);
		HOperatorSet.GenEmptyObj(out ho_RegionDect1_4Temp);
		HOperatorSet.GenEmptyObj(out ho_RegionCuShan);
		HOperatorSet.GenEmptyObj(out ho_RegionJieDian);
		HOperatorSet.GenEmptyObj(out ho_RegionXianHen);
		HOperatorSet.GenEmptyObj(out ho_RegionDect1Side);
		HOperatorSet.GenEmptyObj(out ho_RegionGray);
		HOperatorSet.GenEmptyObj(out ho_RegionPrint);
		HOperatorSet.GenEmptyObj(out ho_RegionErosion);
		HOperatorSet.GenEmptyObj(out ho_RegionBorder);
		HOperatorSet.GenEmptyObj(out ho_RegionLouJ);
		HOperatorSet.GenEmptyObj(out ho_RegionZangWu);
		HOperatorSet.GenEmptyObj(out ho_RegionYouBan);
		HOperatorSet.GenEmptyObj(out ho_RegionSeCha);
		HOperatorSet.GenEmptyObj(out ho_RegionHuaHen);
		HOperatorSet.GenEmptyObj(out ho_RegionKaDian);
		HOperatorSet.GenEmptyObj(out ho_RegionBaiDian);
		HOperatorSet.GenEmptyObj(out ho_OutDefect1);
		HOperatorSet.GenEmptyObj(out ho_OutDefect2);
		HOperatorSet.GenEmptyObj(out ho_OutDefect3);
		HOperatorSet.GenEmptyObj(out ho_OutDefect4);
		HOperatorSet.GenEmptyObj(out ho_OutDefect5);
		HOperatorSet.GenEmptyObj(out ho_OutDefect6);
		HOperatorSet.GenEmptyObj(out ho_OutDefect7);
		HOperatorSet.GenEmptyObj(out ho_OutDefect8);
		HOperatorSet.GenEmptyObj(out ho_OutDefect9);
		HOperatorSet.GenEmptyObj(out ho_OutDefect10);
		HOperatorSet.GenEmptyObj(out ho_OutDefect11);
		HOperatorSet.GenEmptyObj(out ho_OutDefect12);
		HOperatorSet.GenEmptyObj(out ho_OutDefect13);
		HOperatorSet.GenEmptyObj(out ho_o_ImageAff);

		//*****      1.安装参数        ****************************
		hv_TNum = 0.0;
		ho_ImageGray.Dispose();
		// The gray image feeds CheckEdge and CheckPrint, and it is the source of the half-scale
		// and quarter-scale copies made below.
		HOperatorSet.Rgb1ToGray(ho_Image, out ho_ImageGray);
        //
        //******         2.找到皮带或主体边界  ******************************
        ho_RegionEdge.Dispose(); ho_RectEdgeHori.Dispose(); ho_RectEdgeVert.Dispose();
        // HALCON out parameters allocate new objects, so old contents are disposed before a call
        // refills them; otherwise the previous objects would leak. CheckEdge also returns the edge
        // rows and columns, the area tuple later cut to 13 values, and the finger code used in the
        // detect code.
        ho_RectEdge.Dispose(); ho_EdgeDefect.Dispose();
        CheckEdge(ho_Image, ho_ImageGray, out ho_RegionEdge, out ho_RectEdgeHori, out ho_RectEdgeVert,
            out ho_RectEdge, out ho_EdgeDefect, ExpGetGlobalVar_BeltPar(), ExpGetGlobalVar_EdgePar(),
            ExpGetGlobalVar_ChipPar(), ExpGetGlobalVar_MainPar(), ExpGetGlobalVar_ScalePar(),
            ExpGetGlobalVar_ScaleParNum(), out hv_TEdgeRow, out hv_TEdgeColumn, out hv_TArea, out hv_TNumFinger);
				//********  3.以皮带位置为标准处理图像     ****************
				HOperatorSet.AreaCenter(ho_RegionEdge, out hv_Area, out hv_Row2, out hv_Column);
				//RegionEdge非空，执行以下步骤
				if ((int)(new HTuple(hv_Area.TupleGreater(100))) != 0)
				{
					// The full pipeline runs only when the edge region covers more than 100 pixels
					// and CheckEdge returned at least one edge row. An area of 80 takes the outer
					// fallback, and an area of 5000 with an empty hv_TEdgeRow takes the inner one.
					if ((int)(new HTuple(((new HTuple(hv_TEdgeRow.TupleLength()))).TupleGreater(
						0))) != 0)
					{
						ho_ImageZoom.Dispose();
						// A factor of 0.5 halves both sides, so a 2000x1500 image becomes
						// 1000x750. The edge regions are scaled by the same factor so they stay
						// aligned with the zoomed pixels. BeltLrnZoom halves the zoomed image
						// again, giving quarter scale.
						HOperatorSet.ZoomImageFactor(ho_ImageGray, out ho_ImageZoom, 0.5, 0.5, "constant");
						ho_RegionEdgeZoom.Dispose();
						HOperatorSet.ZoomRegion(ho_RegionEdge, out ho_RegionEdgeZoom, 0.5, 0.5);
						ho_RectEdgeHoriZoom.Dispose();
						HOperatorSet.ZoomRegion(ho_RectEdgeHori, out ho_RectEdgeHoriZoom, 0.5, 0.5);
						ho_BeltLrnZoom.Dispose();
						HOperatorSet.ZoomImageFactor(ho_ImageZoom, out ho_BeltLrnZoom, 0.5, 0.5, "constant"
							);
						
						//***************      5.划痕缺陷检测      *******************************
						ho_RegionTransV.Dispose();ho_RegionDefect1.Dispose();ho_RegionDect1_2.Dispose();
						// These eleven regions are all out parameters of CheckPrint and are
						// disposed so the call can refill them.
						ho_RegionDect1_3.Dispose();ho_RegionDect1_4.Dispose();ho_RegionDefectOut_Islolate.Dispose();
						ho_RegionDect1_4Temp.Dispose();ho_RegionCuShan.Dispose();ho_RegionJieDian.Dispose();
						ho_RegionXianHen.Dispose();ho_RegionDect1Side.Dispose();
						
						// CheckPrint gets the full-scale and half-scale images together.
						// ho_RectEdgeVert is passed unscaled. It returns the print and line
						// regions used below and in Ronghe, hv_TNumNG_1 (the last part of the
						// detect code), and a new hv_TNum.
						CheckPrint( ho_Image,
							 ho_ImageGray,  ho_ImageZoom,  ho_RegionEdgeZoom,  ho_RectEdgeHoriZoom,
							 ho_BeltLrnZoom,  ExpGetGlobalVar_StandH(),  ExpGetGlobalVar_StandAll(), 
							ExpGetGlobalVar_StandLineV(),  ExpGetGlobalVar_StandDuo(), ho_RectEdgeVert, 
							out  ho_RegionTransV,  out ho_RegionDefect1,  out ho_RegionDect1_2, 
							out ho_RegionDect1_3,  out ho_RegionDect1_4,  out ho_RegionDefectOut_Islolate,  
							out ho_RegionDect1_4Temp,  out ho_RegionCuShan,  out ho_RegionJieDian,  out ho_RegionXianHen,
							 out ho_RegionDect1Side,  ExpGetGlobalVar_TupleR(),  ExpGetGlobalVar_TupleC(),
							 ExpGetGlobalVar_RowL(),  hv_TEdgeRow,  hv_TEdgeColumn,  ExpGetGlobalVar_ScalePar(), 
							ExpGetGlobalVar_ScaleParNum(),  ExpGetGlobalVar_DuanJngPar(), ExpGetGlobalVar_DuanShanPar(),
							 ExpGetGlobalVar_XuYinPar(),  ExpGetGlobalVar_CuShanHPar(),  ExpGetGlobalVar_JieDianPar(),
							 ExpGetGlobalVar_XianHenPar(),   out hv_TNumNG_1, out hv_TNum);

						ho_RegionGray.Dispose();
						// Start of the gray-band border check: keep half-scale pixels with gray
						// values 80 to 140, then limit them to the zoomed edge region.
						HOperatorSet.Threshold(ho_ImageZoom, out ho_RegionGray, 80, 140);
						{
							HObject ExpTmpOutVar_0;
							// The result goes to a temporary because the operator reads the
							// variable it replaces. The old object is disposed only after the new
							// one exists, and the variable then takes over the result.
							HOperatorSet.Intersection(ho_RegionGray, ho_RegionEdgeZoom, out ExpTmpOutVar_0);
							ho_RegionGray.Dispose();
							ho_RegionGray = ExpTmpOutVar_0;
						}
						ho_RegionPrint.Dispose();
						// The three CheckPrint regions are joined into one mask and subtracted
						// from the gray band. Pixels already reported by CheckPrint are then not
						// reported again as edge defects.
						HOperatorSet.Union2(ho_RegionDect1_2, ho_RegionDefect1, out ho_RegionPrint);
						{
							HObject ExpTmpOutVar_0;
							HOperatorSet.Union2(ho_RegionTransV, ho_RegionPrint, out ExpTmpOutVar_0);
							ho_RegionPrint.Dispose();
							ho_RegionPrint = ExpTmpOutVar_0;
						}
						{
							HObject ExpTmpOutVar_0;
							HOperatorSet.Difference(ho_RegionGray, ho_RegionPrint, out ExpTmpOutVar_0);
							ho_RegionGray.Dispose();
							ho_RegionGray = ExpTmpOutVar_0;
						}
						{
							HObject ExpTmpOutVar_0;
							// A 2x2 opening removes specks and one-pixel bridges, so touching
							// blobs come apart before they are split into components.
							HOperatorSet.OpeningRectangle1(ho_RegionGray, out ExpTmpOutVar_0, 2, 2);
							ho_RegionGray.Dispose();
							ho_RegionGray = ExpTmpOutVar_0;
						}
						{
							HObject ExpTmpOutVar_0;
							// Splitting into connected components lets the following filters judge
							// each blob on its own.
							HOperatorSet.Connection(ho_RegionGray, out ExpTmpOutVar_0);
							ho_RegionGray.Dispose();
							ho_RegionGray = ExpTmpOutVar_0;
						}
						ho_RegionErosion.Dispose();
						// A 7x7 rectangle erosion strips 3 pixels from each side. The difference
						// is a band about 3 pixels wide along the inside of the edge region at
						// half scale, about 6 pixels at full scale.
						HOperatorSet.ErosionRectangle1(ho_RegionEdgeZoom, out ho_RegionErosion, 7, 7);
						ho_RegionBorder.Dispose();
						HOperatorSet.Difference(ho_RegionEdgeZoom, ho_RegionErosion, out ho_RegionBorder);
						{
							HObject ExpTmpOutVar_0;
							// A blob is kept only if it overlaps that border band by between 1 and
							// 10000 pixels, so blobs lying entirely inside the body are dropped.
							HOperatorSet.SelectShapeProto(ho_RegionGray, ho_RegionBorder, out ExpTmpOutVar_0,
								"overlaps_abs", 1, 10000);
							ho_RegionGray.Dispose();
							ho_RegionGray = ExpTmpOutVar_0;
						}
						{
							HObject ExpTmpOutVar_0;
							// The size limits are at half scale: area 50 to 10000, then width and
							// height of at least 5. A 40-pixel blob fails the area step, and a
							// 20x3 blob of 60 pixels passes the area step but fails the height
							// step.
							HOperatorSet.SelectShape(ho_RegionGray, out ExpTmpOutVar_0, "area", "and", 50, 10000);
							ho_RegionGray.Dispose();
							ho_RegionGray = ExpTmpOutVar_0;
						}
						{
							HObject ExpTmpOutVar_0;
							HOperatorSet.SelectShape(ho_RegionGray, out ExpTmpOutVar_0, "width", "and", 5, 10000);
							ho_RegionGray.Dispose();
							ho_RegionGray = ExpTmpOutVar_0;
						}
						{
							HObject ExpTmpOutVar_0;
							HOperatorSet.SelectShape(ho_RegionGray, out ExpTmpOutVar_0, "height", "and", 5, 10000);
							ho_RegionGray.Dispose();
							ho_RegionGray = ExpTmpOutVar_0;
						}
						{
							HObject ExpTmpOutVar_0;
							// The remaining blobs are united and zoomed by 2 back to full scale,
							// so they match ho_EdgeDefect, which CheckEdge produced from the
							// full-size image.
							HOperatorSet.Union1(ho_RegionGray, out ExpTmpOutVar_0);
							ho_RegionGray.Dispose();
							ho_RegionGray = ExpTmpOutVar_0;
						}
						{
							HObject ExpTmpOutVar_0;
							HOperatorSet.ZoomRegion(ho_RegionGray, out ExpTmpOutVar_0, 2, 2);
							ho_RegionGray.Dispose();
							ho_RegionGray = ExpTmpOutVar_0;
						}
						{
							HObject ExpTmpOutVar_0;
							// The border blobs are merged into the edge defects, so Ronghe
							// receives them as part of the edge group.
							HOperatorSet.Union2(ho_EdgeDefect, ho_RegionGray, out ExpTmpOutVar_0);
							ho_EdgeDefect.Dispose();
							ho_EdgeDefect = ExpTmpOutVar_0;
						}
						
						//***************      6.脏块-油斑-色差-伤痕检测    *******************
						ho_RegionLouJ.Dispose();ho_RegionZangWu.Dispose();ho_RegionYouBan.Dispose();ho_RegionSeCha.Dispose();ho_RegionHuaHen.Dispose();
						// hv_TNumNGEdge must hold at least three values, because step 8 selects
						// its entries 0 to 2.
						ho_RegionKaDian.Dispose();ho_RegionBaiDian.Dispose();
						// CheckZangBan takes the print and scratch regions so it can work around
						// them. Its first three values, the cell's mean H, S, V, are appended to
						// the output areas, and its flags start the detect code.
						CheckZangBan( ho_Image,  ho_ImageZoom,
							 ho_RegionEdgeZoom,  ho_RectEdgeHoriZoom,  ho_RegionDect1_2,  ho_RegionDefect1, 
							ho_RegionTransV,  ho_RegionDect1_3,  ho_RectEdgeVert,  out ho_RegionLouJ,  out ho_RegionZangWu,  out ho_RegionYouBan, 
							out  ho_RegionSeCha,  out  ho_RegionHuaHen,  out  ho_RegionKaDian,  out  ho_RegionBaiDian,  ExpGetGlobalVar_MainPar(), 
							ExpGetGlobalVar_LouJPar(),  ExpGetGlobalVar_ZangWuPar(),  ExpGetGlobalVar_YouBanPar(),
							 ExpGetGlobalVar_SeChaPar(),  ExpGetGlobalVar_HuaHenPar(),  ExpGetGlobalVar_KaDianPar(),
							 ExpGetGlobalVar_KaDianFaBaiPar(),  ExpGetGlobalVar_ScalePar(),  ExpGetGlobalVar_ScaleParNum(), 
							out hv_TNumNGEdge, out hv_TNumNGAll);
						
						//***************      7.缺陷融合    *******************
						ho_OutDefect1.Dispose();ho_OutDefect2.Dispose();ho_OutDefect3.Dispose();
						// Ronghe fills all thirteen OutDefect regions, so they are disposed first.
						ho_OutDefect4.Dispose();ho_OutDefect5.Dispose();ho_OutDefect6.Dispose();
						ho_OutDefect7.Dispose();ho_OutDefect8.Dispose();ho_OutDefect9.Dispose();
						ho_OutDefect10.Dispose();ho_OutDefect11.Dispose();ho_OutDefect12.Dispose();
						ho_OutDefect13.Dispose();
						// Ronghe combines the full-scale edge regions with the CheckPrint and
						// CheckZangBan regions and sorts them into the thirteen groups
						// concatenated in step 8.
						Ronghe( ho_RectEdge, ho_EdgeDefect,  ho_RegionDefectOut_Islolate, ho_RegionCuShan,
							 ho_RegionJieDian,  ho_RegionXianHen,  ho_RegionLouJ,  ho_RegionBaiDian, 
							ho_RegionSeCha,  ho_RegionZangWu,  ho_RegionYouBan,  ho_RegionKaDian,  ho_RegionHuaHen,
							out ho_OutDefect1,  out ho_OutDefect2,  out ho_OutDefect3,  out ho_OutDefect4,
							out ho_OutDefect5,  out ho_OutDefect6,  out ho_OutDefect7,  out ho_OutDefect8,
							out ho_OutDefect9,  out ho_OutDefect10,  out ho_OutDefect11,  out ho_OutDefect12,
							out ho_OutDefect13);
					}
					else
					{
						// Fallback when CheckEdge found no edge rows: the count is 1 and all
						// thirteen groups are empty.
						hv_TNum = 1;
						ho_OutDefect1.Dispose();
						HOperatorSet.GenEmptyObj(out ho_OutDefect1);
						ho_OutDefect10.Dispose();
						HOperatorSet.GenEmptyObj(out ho_OutDefect10);
						ho_OutDefect9.Dispose();
						HOperatorSet.GenEmptyObj(out ho_OutDefect9);
						ho_OutDefect7.Dispose();
						HOperatorSet.GenEmptyObj(out ho_OutDefect7);
						ho_OutDefect2.Dispose();
						HOperatorSet.GenEmptyObj(out ho_OutDefect2);
						ho_OutDefect4.Dispose();
						HOperatorSet.GenEmptyObj(out ho_OutDefect4);
						ho_OutDefect12.Dispose();
						HOperatorSet.GenEmptyObj(out ho_OutDefect12);
						ho_OutDefect6.Dispose();
						HOperatorSet.GenEmptyObj(out ho_OutDefect6);
						ho_OutDefect13.Dispose();
						HOperatorSet.GenEmptyObj(out ho_OutDefect13);
						ho_OutDefect3.Dispose();
						HOperatorSet.GenEmptyObj(out ho_OutDefect3);
						ho_OutDefect5.Dispose();
						HOperatorSet.GenEmptyObj(out ho_OutDefect5);
						ho_OutDefect11.Dispose();
						HOperatorSet.GenEmptyObj(out ho_OutDefect11);
						ho_OutDefect8.Dispose();
						HOperatorSet.GenEmptyObj(out ho_OutDefect8);
						// The placeholders are thirteen areas of 100.0 and six zero edge values,
						// so step 8 appends 0, 0, 0. hv_TNumNGAll and hv_TNumNG_1 are empty, which
						// leaves the detect code holding only hv_TNumFinger.
						HOperatorSet.TupleGenConst(13, 100.0, out hv_TArea);
						HOperatorSet.TupleGenConst(6, 0.0, out hv_TNumNGEdge);
						HOperatorSet.TupleGenConst(0, 0, out hv_TNumNGAll);
						HOperatorSet.TupleGenConst(0, 0, out hv_TNumNG_1);
					}
				}
				else
				{
					// Fallback when the edge region covers 100 pixels or less. It sets the same
					// placeholders as the branch above, and the two must stay identical for
					// callers to see the same shape of output.
					hv_TNum = 1;
					//RegionEdge为空
					ho_OutDefect1.Dispose();
					HOperatorSet.GenEmptyObj(out ho_OutDefect1);
					ho_OutDefect10.Dispose();
					HOperatorSet.GenEmptyObj(out ho_OutDefect10);
					ho_OutDefect9.Dispose();
					HOperatorSet.GenEmptyObj(out ho_OutDefect9);
					ho_OutDefect7.Dispose();
					HOperatorSet.GenEmptyObj(out ho_OutDefect7);
					ho_OutDefect2.Dispose();
					HOperatorSet.GenEmptyObj(out ho_OutDefect2);
					ho_OutDefect4.Dispose();
					HOperatorSet.GenEmptyObj(out ho_OutDefect4);
					ho_OutDefect12.Dispose();
					HOperatorSet.GenEmptyObj(out ho_OutDefect12);
					ho_OutDefect6.Dispose();
					HOperatorSet.GenEmptyObj(out ho_OutDefect6);
					ho_OutDefect13.Dispose();
					HOperatorSet.GenEmptyObj(out ho_OutDefect13);
					ho_OutDefect3.Dispose();
					HOperatorSet.GenEmptyObj(out ho_OutDefect3);
					ho_OutDefect5.Dispose();
					HOperatorSet.GenEmptyObj(out ho_OutDefect5);
					ho_OutDefect11.Dispose();
					HOperatorSet.GenEmptyObj(out ho_OutDefect11);
					ho_OutDefect8.Dispose();
					HOperatorSet.GenEmptyObj(out ho_OutDefect8);
					HOperatorSet.TupleGenConst(13, 100.0, out hv_TArea);
					HOperatorSet.TupleGenConst(6, 0.0, out hv_TNumNGEdge);
					HOperatorSet.TupleGenConst(0, 0, out hv_TNumNGAll);
					HOperatorSet.TupleGenConst(0, 0, out hv_TNumNG_1);
				}
            //************   8.缺陷获取与综合   ****************************
            ho_o_HDetectObj.Dispose();
            // Output regions are rebuilt from an empty object. The order of these thirteen calls
            // fixes the order in which the groups are passed to concat_region, and so the sequence
            // of regions SmallImage receives.
            HOperatorSet.GenEmptyObj(out ho_o_HDetectObj);
            {
                HObject ExpTmpOutVar_0;
                concat_region(ho_OutDefect1, ho_o_HDetectObj, out ExpTmpOutVar_0);
                ho_o_HDetectObj.Dispose();
                ho_o_HDetectObj = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                concat_region(ho_OutDefect10, ho_o_HDetectObj, out ExpTmpOutVar_0);
                ho_o_HDetectObj.Dispose();
                ho_o_HDetectObj = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                concat_region(ho_OutDefect9, ho_o_HDetectObj, out ExpTmpOutVar_0);
                ho_o_HDetectObj.Dispose();
                ho_o_HDetectObj = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                concat_region(ho_OutDefect7, ho_o_HDetectObj, out ExpTmpOutVar_0);
                ho_o_HDetectObj.Dispose();
                ho_o_HDetectObj = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                concat_region(ho_OutDefect2, ho_o_HDetectObj, out ExpTmpOutVar_0);
                ho_o_HDetectObj.Dispose();
                ho_o_HDetectObj = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                concat_region(ho_OutDefect4, ho_o_HDetectObj, out ExpTmpOutVar_0);
                ho_o_HDetectObj.Dispose();
                ho_o_HDetectObj = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                concat_region(ho_OutDefect12, ho_o_HDetectObj, out ExpTmpOutVar_0);
                ho_o_HDetectObj.Dispose();
                ho_o_HDetectObj = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                concat_region(ho_OutDefect6, ho_o_HDetectObj, out ExpTmpOutVar_0);
                ho_o_HDetectObj.Dispose();
                ho_o_HDetectObj = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                concat_region(ho_OutDefect13, ho_o_HDetectObj, out ExpTmpOutVar_0);
                ho_o_HDetectObj.Dispose();
                ho_o_HDetectObj = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                concat_region(ho_OutDefect3, ho_o_HDetectObj, out ExpTmpOutVar_0);
                ho_o_HDetectObj.Dispose();
                ho_o_HDetectObj = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                concat_region(ho_OutDefect5, ho_o_HDetectObj, out ExpTmpOutVar_0);
                ho_o_HDetectObj.Dispose();
                ho_o_HDetectObj = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                concat_region(ho_OutDefect11, ho_o_HDetectObj, out ExpTmpOutVar_0);
                ho_o_HDetectObj.Dispose();
                ho_o_HDetectObj = ExpTmpOutVar_0;
            }
            {
                HObject ExpTmpOutVar_0;
                concat_region(ho_OutDefect8, ho_o_HDetectObj, out ExpTmpOutVar_0);
                ho_o_HDetectObj.Dispose();
                ho_o_HDetectObj = ExpTmpOutVar_0;
            }
            hv_o_TArea = new HTuple();
            // Only the first 13 shape values are kept. The cell's mean H, S, V from CheckZangBan
            // are then appended after them (concat_tuple puts its source last), so hv_o_TArea has
            // 16 entries: [value0..value12, H, S, V].
            HOperatorSet.TupleSelectRange(hv_TArea, 0, (new HTuple(13)) - 1, out hv_o_TArea);
            // In both fallbacks this selects 0, 0, 0 from the six zero placeholders.
            HOperatorSet.TupleSelectRange(hv_TNumNGEdge, 0, 2, out hv_tupleRR);
            concat_tuple(hv_tupleRR, hv_o_TArea, out hv_o_TArea);
            ho_o_HSamllImage.Dispose();
            // SmallImage cuts patches from the colour image for the combined defect regions and
            // returns a count tuple, which is merged with hv_TNum next.
            SmallImage( ho_o_HDetectObj, ho_Image, out ho_o_HSamllImage, out hv_o_TNum);
            ho_o_ImageAff.Dispose();
            HOperatorSet.DilationCircle(ho_o_HDetectObj, out ho_o_ImageAff, 13.5);
            // If SmallImage returned an empty tuple, the output becomes [hv_TNum, -1], which is
            // [1, -1] in a fallback. Otherwise hv_TNum is put in front, so hv_TNum 0 with a
            // SmallImage result of [3] gives [0, 3].
            if ((int)(new HTuple(((new HTuple(hv_o_TNum.TupleLength()))).TupleLess(1))) != 
                0)
            {
                hv_o_TNum = new HTuple();
                hv_o_TNum = hv_o_TNum.TupleConcat(hv_TNum);
                hv_o_TNum = hv_o_TNum.TupleConcat(-1);
            }
            else
            {
                hv_o_TNum = hv_TNum.TupleConcat(hv_o_TNum);
            }
            hv_o_TDetectCode = new HTuple();
            // The detect code is hv_TNumNGAll, then hv_TNumFinger, then hv_TNumNG_1, so its length
            // depends on how many values each stage returned.
            hv_o_TDetectCode = hv_o_TDetectCode.TupleConcat(hv_TNumNGAll);
            hv_o_TDetectCode = hv_o_TDetectCode.TupleConcat(hv_TNumFinger);
            hv_o_TDetectCode = hv_o_TDetectCode.TupleConcat(hv_TNumNG_1);
            // Cleanup releases all local iconic objects. ho_o_HDetectObj and ho_o_HSamllImage are
            // outputs and stay alive for the caller to dispose.
            ho_ImageGray.Dispose();
            ho_RegionEdge.Dispose(); ho_RectEdgeHori.Dispose(); ho_RectEdgeVert.Dispose();
            ho_RectEdge.Dispose();ho_EdgeDefect.Dispose();ho_ImageZoom.Dispose();
            ho_RectEdgeHoriZoom.Dispose();ho_RegionEdgeZoom.Dispose();ho_BeltLrnZoom.Dispose();
            ho_RegionTransV.Dispose();ho_RegionDefect1.Dispose();ho_RegionDect1_2.Dispose();
            ho_RegionDect1_3.Dispose();ho_RegionDect1_4.Dispose();ho_RegionDefectOut_Islolate.Dispose(); 
            ho_RegionDect1_4Temp.Dispose();ho_RegionCuShan.Dispose();ho_RegionJieDian.Dispose();
            ho_RegionXianHen.Dispose();ho_RegionDect1Side.Dispose();
            ho_RegionGray.Dispose();ho_RegionPrint.Dispose();ho_RegionErosion.Dispose();
            ho_RegionBorder.Dispose();
            ho_RegionLouJ.Dispose();ho_RegionZangWu.Dispose();ho_RegionYouBan.Dispose();ho_RegionSeCha.Dispose();ho_RegionHuaHen.Dispose();
            ho_RegionKaDian.Dispose();ho_RegionBaiDian.Dispose();
            ho_OutDefect1.Dispose();ho_OutDefect2.Dispose();ho_OutDefect3.Dispose();
            ho_OutDefect4.Dispose();ho_OutDefect5.Dispose();ho_OutDefect6.Dispose();
            ho_OutDefect7.Dispose();ho_OutDefect8.Dispose();ho_OutDefect9.Dispose();
            ho_OutDefect10.Dispose();ho_OutDefect11.Dispose();ho_OutDefect12.Dispose();
            ho_OutDefect13.Dispose();
            ho_o_ImageAff.Dispose(); return;
        }
}
