/*
 * Builds the catalogue of defect types, item lists and modes, loads detection and matching
 * parameters from .tup and .reg files, and prepares the regions and images that other steps use.
 * All results pass through paired ExpSetGlobalVar_/ExpGetGlobalVar_ accessors, so these methods
 * share state rather than returning it. GetParam fills the catalogue one InitParm call at a time.
 * SetParam reads every parameter file and synthesizes a checkerboard image. concat_region and
 * SmallImage work on detection regions: the first appends one entry per call, and the second crops
 * and brightens an image around the largest region.
 */
using HalconDotNet;
public partial class HDevelopExport
{
    /// <summary>
    /// Returns the catalogue as three parallel tuples of 17 entries each, one per InitParm call
    /// below. Index i in hv_DefectType, hv_DefectItemType and hv_Mode describes the same entry.
    /// Each comma-separated string stays a single tuple element; nothing here splits it.
    /// </summary>
    public void GetParam(out HTuple hv_DefectType, out HTuple hv_DefectItemType,
        out HTuple hv_Mode)
    {
        HTuple ExpTmpLocalVar_defectType, ExpTmpLocalVar_defectItemType;
        HTuple ExpTmpLocalVar_mode;
        // The three globals are emptied before the InitParm calls. Without this, a second GetParam
        // call would append to the previous list and return 34 entries instead of 17.
        ExpTmpLocalVar_defectType = new HTuple();
        ExpSetGlobalVar_defectType(ExpTmpLocalVar_defectType);
        ExpTmpLocalVar_defectItemType = new HTuple();
        ExpSetGlobalVar_defectItemType(ExpTmpLocalVar_defectItemType);
        ExpTmpLocalVar_mode = new HTuple();
        ExpSetGlobalVar_mode(ExpTmpLocalVar_mode);
        //检测缺陷类型定义                     检测缺陷项目定义                标识
        InitParm("崩边缺角,边缘缺陷", "面积,数量", 1);
        InitParm("脏污,颜色缺陷", "面积,数量", 1);
        InitParm("色差,颜色缺陷", "面积,数量", 1);
        InitParm("漏浆,颜色缺陷", "面积,数量", 1);
        InitParm("脱晶,颜色缺陷", "面积,数量", 1);
        InitParm("粗栅,栅线缺陷", "面积,数量", 1);
        InitParm("卡点,栅线缺陷", "面积,数量", 1);
        InitParm("线痕,颜色缺陷", "面积,数量", 1);
        InitParm("划痕,颜色缺陷", "长度,数量", 1);
        InitParm("断栅,栅线缺陷", "长度,数量", 1);
        InitParm("节点,栅线缺陷", "面积,数量", 1);
        InitParm("色斑,颜色缺陷", "面积,数量", 1);
        InitParm("镀膜不良,栅线缺陷", "面积,数量", 1);
        InitParm("电池片尺寸", "左边,上边,右边,下边", 2);
        InitParm("电池片边角", "左上,右上,右下,左下", 3);
        InitParm("栅线信息", "高度,宽度,X偏差,Y偏差,栅粗", 2);
        InitParm("颜色检测", "H值,S值,V值", 4);

        // The outputs are clones, so a caller that edits them leaves the global catalogue
        // unchanged.
        hv_DefectType = ExpGetGlobalVar_defectType().Clone();
        hv_DefectItemType = ExpGetGlobalVar_defectItemType().Clone();
        hv_Mode = ExpGetGlobalVar_mode().Clone();
        return;
    }
    /// <summary>
    /// Loads all detection parameters from hv_Param[0] and all template-matching data from
    /// hv_Param[1], then builds the checker image globals. Each file name is appended directly to
    /// the path, so a path must end with its separator: a prefix "par/" reads "par/EdgePar.tup".
    /// hv_Sensitivity is stored unchanged as ScalePar.
    /// </summary>
    public void SetParam(HTuple hv_Sensitivity, HTuple hv_Param)
    {
        // Local iconic variables 

        HObject ExpTmpOutVar_0;
        HObject ExpTmpOutVar_1, ExpTmpLocalVar_STandAllCellH, ExpTmpLocalVar_STandAllCellM;
        HObject ExpTmpLocalVar_STandAllCellRegion, ExpTmpLocalVar_SetGrayImage;

        // Local control variables 

        HTuple hv_DecPath, hv_MatchPath;
        HTuple hv_CheckerRows, hv_CheckerColumns;
        HTuple hv_CheckerPoints1Row, hv_CheckerPoints1Column;
        HTuple hv_CheckerPoints2Row, hv_CheckerPoints2Column, hv_CheckerPoints3Row;
        HTuple hv_CheckerPoints3Column, hv_CheckerPoints4Row;
        HTuple hv_CheckerPoints4Column, hv_CheckerPoints5Row, hv_CheckerPoints5Column;
        HTuple hv_CheckerPoints6Row, hv_CheckerPoints6Column, hv_CheckerPoints7Row;
        HTuple hv_CheckerPoints7Column, hv_CheckerPoints8Row, ExpTmpLocalVar_BeltPar;
        HTuple hv_CheckerPoints8Column, ExpTmpLocalVar_EdgePar, ExpTmpLocalVar_ChipPar;
        HTuple hv_CheckerPoints9Row, hv_CheckerPoints9Column;
        HTuple ExpTmpLocalVar_ColorPar, ExpTmpLocalVar_DuanJngPar;
        HTuple ExpTmpLocalVar_ZangWuPar, ExpTmpLocalVar_SeChaPar, ExpTmpLocalVar_YouBanPar;
        HTuple ExpTmpLocalVar_HuaHenPar, ExpTmpLocalVar_KaDianFaBaiPar;
        HTuple ExpTmpLocalVar_KaDianPar, ExpTmpLocalVar_LouJPar, ExpTmpLocalVar_CuShanHPar;
        HTuple ExpTmpLocalVar_XianHenPar, ExpTmpLocalVar_CuShanVPar;
        HTuple ExpTmpLocalVar_JuCuPar, ExpTmpLocalVar_JieQuPar, ExpTmpLocalVar_DuanShanPar;
        HTuple ExpTmpLocalVar_JieDianPar, ExpTmpLocalVar_XuYinPar, ExpTmpLocalVar_ZhouYinPar;
        HTuple ExpTmpLocalVar_KaDianBanPar, ExpTmpLocalVar_ScalePar;
        HTuple ExpTmpLocalVar_ScaleParNum, ExpTmpLocalVar_TupleR, ExpTmpLocalVar_TupleC;
        HTuple ExpTmpLocalVar_MainPar, ExpTmpLocalVar_RowL;
        HTuple ExpTmpLocalVar_CheckerValue;
        // Initialize local and output iconic variables 
        HOperatorSet.GenEmptyObj(out ExpTmpOutVar_0);
        HOperatorSet.GenEmptyObj(out ExpTmpOutVar_1);
        //设置参数
        //读取算法中用到的参数及标准模版数据
        if ((int)(new HTuple(hv_Param.TupleLength())).TupleGreater(1) != 0)
        {
            // With two or more elements, detection files and matching files come from separate
            // directories, and any elements past index 1 are ignored.
            hv_DecPath = hv_Param[0];
            hv_MatchPath = hv_Param[1];
        }
        else
        {
            // With a single element, both kinds of file are read from the same directory.
            hv_DecPath = hv_Param[0];
            hv_MatchPath = hv_Param[0];
        }
        // These four tuples are read through ReadTupleDefault with an empty default. EdgePar is
        // set again twice further down, so its value from this line does not survive SetParam.
        ReadTupleDefault((hv_DecPath + "BeltPar.tup"), new HTuple(), out ExpTmpLocalVar_BeltPar);
        ExpSetGlobalVar_BeltPar(ExpTmpLocalVar_BeltPar);
        ReadTupleDefault((hv_DecPath + "EdgePar.tup"), new HTuple(), out ExpTmpLocalVar_EdgePar);
        ExpSetGlobalVar_EdgePar(ExpTmpLocalVar_EdgePar);
        ReadTupleDefault((hv_DecPath + "ChipPar.tup"), new HTuple(), out ExpTmpLocalVar_ChipPar);
        ExpSetGlobalVar_ChipPar(ExpTmpLocalVar_ChipPar);
        ReadTupleDefault((hv_DecPath + "ColorPar.tup"), new HTuple(), out ExpTmpLocalVar_ColorPar);
        ExpSetGlobalVar_ColorPar(ExpTmpLocalVar_ColorPar);

        // These 61 constants become the global EdgePar, but the ReadTuple of EdgePar.tup below
        // replaces them once that read returns. DuanJngPar's two constants are replaced by
        // DuanJngPar.tup in the same way.
        ExpTmpLocalVar_EdgePar = new HTuple();
        ExpTmpLocalVar_EdgePar[0] = 35;
        ExpTmpLocalVar_EdgePar[1] = 70;
        ExpTmpLocalVar_EdgePar[2] = 7;
        ExpTmpLocalVar_EdgePar[3] = 7;
        ExpTmpLocalVar_EdgePar[4] = 7;
        ExpTmpLocalVar_EdgePar[5] = 100;
        ExpTmpLocalVar_EdgePar[6] = 200;
        ExpTmpLocalVar_EdgePar[7] = 13;
        ExpTmpLocalVar_EdgePar[8] = 0;
        ExpTmpLocalVar_EdgePar[9] = 25;
        ExpTmpLocalVar_EdgePar[10] = 11;
        ExpTmpLocalVar_EdgePar[11] = 1;
        ExpTmpLocalVar_EdgePar[12] = 10;
        ExpTmpLocalVar_EdgePar[13] = 924;
        ExpTmpLocalVar_EdgePar[14] = 800;
        ExpTmpLocalVar_EdgePar[15] = 1124;
        ExpTmpLocalVar_EdgePar[16] = 10;
        ExpTmpLocalVar_EdgePar[17] = 1820;
        ExpTmpLocalVar_EdgePar[18] = 800;
        ExpTmpLocalVar_EdgePar[19] = 2020;
        ExpTmpLocalVar_EdgePar[20] = 0;
        ExpTmpLocalVar_EdgePar[21] = 1074;
        ExpTmpLocalVar_EdgePar[22] = 800;
        ExpTmpLocalVar_EdgePar[23] = 1870;
        ExpTmpLocalVar_EdgePar[24] = 5;
        ExpTmpLocalVar_EdgePar[25] = 3287;
        ExpTmpLocalVar_EdgePar[26] = 800;
        ExpTmpLocalVar_EdgePar[27] = 3487;
        ExpTmpLocalVar_EdgePar[28] = 5;
        ExpTmpLocalVar_EdgePar[29] = 4183;
        ExpTmpLocalVar_EdgePar[30] = 800;
        ExpTmpLocalVar_EdgePar[31] = 4383;
        ExpTmpLocalVar_EdgePar[32] = 0;
        ExpTmpLocalVar_EdgePar[33] = 3437;
        ExpTmpLocalVar_EdgePar[34] = 800;
        ExpTmpLocalVar_EdgePar[35] = 4233;
        ExpTmpLocalVar_EdgePar[36] = 4320;
        ExpTmpLocalVar_EdgePar[37] = 924;
        ExpTmpLocalVar_EdgePar[38] = 5120;
        ExpTmpLocalVar_EdgePar[39] = 1124;
        ExpTmpLocalVar_EdgePar[40] = 4320;
        ExpTmpLocalVar_EdgePar[41] = 1820;
        ExpTmpLocalVar_EdgePar[42] = 5120;
        ExpTmpLocalVar_EdgePar[43] = 2020;
        ExpTmpLocalVar_EdgePar[44] = 4320;
        ExpTmpLocalVar_EdgePar[45] = 1074;
        ExpTmpLocalVar_EdgePar[46] = 5120;
        ExpTmpLocalVar_EdgePar[47] = 1870;
        ExpTmpLocalVar_EdgePar[48] = 4320;
        ExpTmpLocalVar_EdgePar[49] = 3287;
        ExpTmpLocalVar_EdgePar[50] = 5120;
        ExpTmpLocalVar_EdgePar[51] = 3487;
        ExpTmpLocalVar_EdgePar[52] = 4320;
        ExpTmpLocalVar_EdgePar[53] = 4183;
        ExpTmpLocalVar_EdgePar[54] = 5120;
        ExpTmpLocalVar_EdgePar[55] = 4383;
        ExpTmpLocalVar_EdgePar[56] = 4320;
        ExpTmpLocalVar_EdgePar[57] = 3437;
        ExpTmpLocalVar_EdgePar[58] = 5120;
        ExpTmpLocalVar_EdgePar[59] = 4233;
        ExpTmpLocalVar_EdgePar[60] = 160;
        ExpSetGlobalVar_EdgePar(ExpTmpLocalVar_EdgePar);

        ExpTmpLocalVar_DuanJngPar = new HTuple();
        ExpTmpLocalVar_DuanJngPar[0] = 16;
        ExpTmpLocalVar_DuanJngPar[1] = 31;
        ExpSetGlobalVar_DuanJngPar(ExpTmpLocalVar_DuanJngPar);
        //读取算法检测所用的参数
        HOperatorSet.ReadTuple((hv_DecPath + "EdgePar.tup"), out ExpTmpLocalVar_EdgePar);
        // From here on each parameter file is read with plain ReadTuple and no default value, so
        // every named file must exist under hv_DecPath.
        ExpSetGlobalVar_EdgePar(ExpTmpLocalVar_EdgePar);
        HOperatorSet.ReadTuple((hv_DecPath + "DuanJngPar.tup"), out ExpTmpLocalVar_DuanJngPar);
        ExpSetGlobalVar_DuanJngPar(ExpTmpLocalVar_DuanJngPar);
        HOperatorSet.ReadTuple((hv_DecPath + "ZangWuPar.tup"), out ExpTmpLocalVar_ZangWuPar);
        ExpSetGlobalVar_ZangWuPar(ExpTmpLocalVar_ZangWuPar);
        HOperatorSet.ReadTuple((hv_DecPath + "SeChaPar.tup"), out ExpTmpLocalVar_SeChaPar);
        ExpSetGlobalVar_SeChaPar(ExpTmpLocalVar_SeChaPar);
        HOperatorSet.ReadTuple((hv_DecPath + "YouBanPar.tup"), out ExpTmpLocalVar_YouBanPar);
        ExpSetGlobalVar_YouBanPar(ExpTmpLocalVar_YouBanPar);
        HOperatorSet.ReadTuple((hv_DecPath + "HuaHenPar.tup"), out ExpTmpLocalVar_HuaHenPar);
        ExpSetGlobalVar_HuaHenPar(ExpTmpLocalVar_HuaHenPar);
        HOperatorSet.ReadTuple((hv_DecPath + "KaDianFaBaiPar.tup"), out ExpTmpLocalVar_KaDianFaBaiPar);
        ExpSetGlobalVar_KaDianFaBaiPar(ExpTmpLocalVar_KaDianFaBaiPar);
        HOperatorSet.ReadTuple((hv_DecPath + "KaDianPar.tup"), out ExpTmpLocalVar_KaDianPar);
        ExpSetGlobalVar_KaDianPar(ExpTmpLocalVar_KaDianPar);
        HOperatorSet.ReadTuple((hv_DecPath + "LouJPar.tup"), out ExpTmpLocalVar_LouJPar);
        ExpSetGlobalVar_LouJPar(ExpTmpLocalVar_LouJPar);
        HOperatorSet.ReadTuple((hv_DecPath + "CuShanHPar.tup"), out ExpTmpLocalVar_CuShanHPar);
        ExpSetGlobalVar_CuShanHPar(ExpTmpLocalVar_CuShanHPar);
        HOperatorSet.ReadTuple((hv_DecPath + "XianHenPar.tup"), out ExpTmpLocalVar_XianHenPar);
        ExpSetGlobalVar_XianHenPar(ExpTmpLocalVar_XianHenPar);
        HOperatorSet.ReadTuple((hv_DecPath + "CuShanVPar.tup"), out ExpTmpLocalVar_CuShanVPar);
        ExpSetGlobalVar_CuShanVPar(ExpTmpLocalVar_CuShanVPar);
        HOperatorSet.ReadTuple((hv_DecPath + "JuCuPar.tup"), out ExpTmpLocalVar_JuCuPar);
        ExpSetGlobalVar_JuCuPar(ExpTmpLocalVar_JuCuPar);
        HOperatorSet.ReadTuple((hv_DecPath + "JieQuPar.tup"), out ExpTmpLocalVar_JieQuPar);
        ExpSetGlobalVar_JieQuPar(ExpTmpLocalVar_JieQuPar);
        HOperatorSet.ReadTuple((hv_DecPath + "DuanShanPar.tup"), out ExpTmpLocalVar_DuanShanPar);
        ExpSetGlobalVar_DuanShanPar(ExpTmpLocalVar_DuanShanPar);
        HOperatorSet.ReadTuple((hv_DecPath + "JieDianPar.tup"), out ExpTmpLocalVar_JieDianPar);
        ExpSetGlobalVar_JieDianPar(ExpTmpLocalVar_JieDianPar);
        HOperatorSet.ReadTuple((hv_DecPath + "XuYinPar.tup"), out ExpTmpLocalVar_XuYinPar);
        ExpSetGlobalVar_XuYinPar(ExpTmpLocalVar_XuYinPar);
        HOperatorSet.ReadTuple((hv_DecPath + "ZhouYinPar.tup"), out ExpTmpLocalVar_ZhouYinPar);
        ExpSetGlobalVar_ZhouYinPar(ExpTmpLocalVar_ZhouYinPar);
        HOperatorSet.ReadTuple((hv_DecPath + "KaDianBanPar.tup"), out ExpTmpLocalVar_KaDianBanPar);
        ExpSetGlobalVar_KaDianBanPar(ExpTmpLocalVar_KaDianBanPar);
        // The sensitivity tuple is cloned before it is stored, so later changes to the caller's
        // tuple do not reach ScalePar.
        ExpTmpLocalVar_ScalePar = hv_Sensitivity.Clone();
        ExpSetGlobalVar_ScalePar(ExpTmpLocalVar_ScalePar);
        // Fourteen group sizes are turned into running totals by TupleCumul. Twelve 8s, then 16,
        // then 8 give 8, 16, …, 96, then 112, then 120.
        ExpTmpLocalVar_ScaleParNum = new HTuple(8).TupleConcat(8).TupleConcat(8).TupleConcat(8).TupleConcat(8).TupleConcat(8).TupleConcat(8).TupleConcat(8).TupleConcat(8).TupleConcat(8).TupleConcat(8).TupleConcat(8).TupleConcat(16).TupleConcat(8).TupleCumul();
        ExpSetGlobalVar_ScaleParNum(ExpTmpLocalVar_ScaleParNum);

        //模板匹配参数
        ExpTmpOutVar_0.Dispose();
        // Allocates a 5056 by 5056 byte image. It becomes the base of SetGrayImage below and is
        // disposed at the end of the method.
        HOperatorSet.GenImageConst(out ExpTmpOutVar_0, "byte", 5056, 5056);
        // The matching tuples and regions come from hv_MatchPath, which is the same as hv_DecPath
        // when only one path was given.
        HOperatorSet.ReadTuple((hv_MatchPath + "MatchDataR.tup"), out ExpTmpLocalVar_TupleR);
        ExpSetGlobalVar_TupleR(ExpTmpLocalVar_TupleR);
        HOperatorSet.ReadTuple((hv_MatchPath + "MatchDataC.tup"), out ExpTmpLocalVar_TupleC);
        ExpSetGlobalVar_TupleC(ExpTmpLocalVar_TupleC);
        HOperatorSet.ReadTuple((hv_MatchPath + "MainPar.tup"), out ExpTmpLocalVar_MainPar);
        ExpSetGlobalVar_MainPar(ExpTmpLocalVar_MainPar);
        HOperatorSet.ReadTuple((hv_MatchPath + "RowL.tup"), out ExpTmpLocalVar_RowL);
        ExpSetGlobalVar_RowL(ExpTmpLocalVar_RowL);
        HOperatorSet.ReadRegion(out ExpTmpLocalVar_STandAllCellH, hv_MatchPath + "H.reg");
        ExpSetGlobalVar_StandH(ExpTmpLocalVar_STandAllCellH);
        HOperatorSet.ReadRegion(out ExpTmpLocalVar_STandAllCellM, hv_MatchPath + "DH.reg");
        ExpSetGlobalVar_StandDH(ExpTmpLocalVar_STandAllCellM);
        HOperatorSet.ReadRegion(out ExpTmpLocalVar_STandAllCellM, hv_MatchPath + "LineH.reg");
        ExpSetGlobalVar_StandLineH(ExpTmpLocalVar_STandAllCellM);
        HOperatorSet.ReadRegion(out ExpTmpLocalVar_STandAllCellM, hv_MatchPath + "LineV.reg");
        ExpSetGlobalVar_StandLineV(ExpTmpLocalVar_STandAllCellM);
        // StandAll is the union of the LineH and DH regions. The H region stays separate, and
        // StandLineV is not part of the union.
        HOperatorSet.Union2(ExpGetGlobalVar_StandLineH(), ExpGetGlobalVar_StandDH(),
      out ExpTmpLocalVar_STandAllCellM);
        ExpSetGlobalVar_StandAll(ExpTmpLocalVar_STandAllCellM);
        HOperatorSet.ReadRegion(out ExpTmpLocalVar_STandAllCellRegion, hv_MatchPath + "Clip.reg");
        ExpSetGlobalVar_StandDuo(ExpTmpLocalVar_STandAllCellRegion);
        // Clip.reg is split into its connected components, so StandDuo ends up holding one region
        // per separate part instead of a single region.
        HOperatorSet.Connection(ExpGetGlobalVar_StandDuo(), out ExpTmpLocalVar_STandAllCellRegion);
        ExpSetGlobalVar_StandDuo(ExpTmpLocalVar_STandAllCellRegion);

        //生成模拟图像
        HTuple hv_WidthPix = 1264;
        ExpTmpOutVar_1.Dispose();
        // A 1264 by 1264 rectangle yields every coordinate pair from 0 to 1263. Multiplied by 4
        // below, these become the top-left corners of 4 by 4 blocks that span 0 to 5055, which
        // fills the 5056-pixel image exactly.
        HOperatorSet.GenRectangle1(out ExpTmpOutVar_1, 0, 0, hv_WidthPix - 1, hv_WidthPix - 1);
        HOperatorSet.GetRegionPoints(ExpTmpOutVar_1, out hv_CheckerRows, out hv_CheckerColumns);
        ExpSetGlobalVar_CheckerRows(hv_CheckerRows);
        ExpSetGlobalVar_CheckerColumns(hv_CheckerColumns);
        // Points1 is the block corner itself and is not added to the output. Points2 through
        // Points9 are the eight offsets in each block whose row plus column is odd: (0,1), (0,3),
        // (1,0), (1,2), (2,1), (2,3), (3,0) and (3,2).
        hv_CheckerPoints1Row = ExpGetGlobalVar_CheckerRows() * 4;
        hv_CheckerPoints1Column = ExpGetGlobalVar_CheckerColumns() * 4;
        hv_CheckerPoints2Row = hv_CheckerPoints1Row.Clone();
        hv_CheckerPoints2Column = hv_CheckerPoints1Column + 1;
        hv_CheckerPoints3Row = hv_CheckerPoints1Row.Clone();
        hv_CheckerPoints3Column = hv_CheckerPoints1Column + 3;
        hv_CheckerPoints4Row = hv_CheckerPoints1Row + 1;
        hv_CheckerPoints4Column = hv_CheckerPoints1Column.Clone();
        hv_CheckerPoints5Row = hv_CheckerPoints1Row + 1;
        hv_CheckerPoints5Column = hv_CheckerPoints1Column + 2;
        hv_CheckerPoints6Row = hv_CheckerPoints1Row + 2;
        hv_CheckerPoints6Column = hv_CheckerPoints1Column + 1;
        hv_CheckerPoints7Row = hv_CheckerPoints1Row + 2;
        hv_CheckerPoints7Column = hv_CheckerPoints1Column + 3;
        hv_CheckerPoints8Row = hv_CheckerPoints1Row + 3;
        hv_CheckerPoints8Column = hv_CheckerPoints1Column.Clone();
        hv_CheckerPoints9Row = hv_CheckerPoints1Row + 3;
        hv_CheckerPoints9Column = hv_CheckerPoints1Column + 2;
        // The global CheckerRows and CheckerColumns are rebuilt as eight concatenated groups of
        // 1264 × 1264 points each. That gives 12,781,568 coordinates, in the order Points2 to
        // Points9, and rows and columns stay aligned index by index.
        hv_CheckerRows = new HTuple();
        hv_CheckerRows = hv_CheckerRows.TupleConcat(hv_CheckerPoints2Row);
        hv_CheckerRows = hv_CheckerRows.TupleConcat(hv_CheckerPoints3Row);
        hv_CheckerRows = hv_CheckerRows.TupleConcat(hv_CheckerPoints4Row);
        hv_CheckerRows = hv_CheckerRows.TupleConcat(hv_CheckerPoints5Row);
        hv_CheckerRows = hv_CheckerRows.TupleConcat(hv_CheckerPoints6Row);
        hv_CheckerRows = hv_CheckerRows.TupleConcat(hv_CheckerPoints7Row);
        hv_CheckerRows = hv_CheckerRows.TupleConcat(hv_CheckerPoints8Row);
        hv_CheckerRows = hv_CheckerRows.TupleConcat(hv_CheckerPoints9Row);
        ExpSetGlobalVar_CheckerRows(hv_CheckerRows);

        hv_CheckerColumns = new HTuple();
        hv_CheckerColumns = hv_CheckerColumns.TupleConcat(hv_CheckerPoints2Column);
        hv_CheckerColumns = hv_CheckerColumns.TupleConcat(hv_CheckerPoints3Column);
        hv_CheckerColumns = hv_CheckerColumns.TupleConcat(hv_CheckerPoints4Column);
        hv_CheckerColumns = hv_CheckerColumns.TupleConcat(hv_CheckerPoints5Column);
        hv_CheckerColumns = hv_CheckerColumns.TupleConcat(hv_CheckerPoints6Column);
        hv_CheckerColumns = hv_CheckerColumns.TupleConcat(hv_CheckerPoints7Column);
        hv_CheckerColumns = hv_CheckerColumns.TupleConcat(hv_CheckerPoints8Column);
        hv_CheckerColumns = hv_CheckerColumns.TupleConcat(hv_CheckerPoints9Column);
        ExpSetGlobalVar_CheckerColumns(hv_CheckerColumns);

        // One zero per checker coordinate, so CheckerValue has the same length as CheckerRows.
        HOperatorSet.TupleGenConst(new HTuple(ExpGetGlobalVar_CheckerRows().TupleLength()), 0, out ExpTmpLocalVar_CheckerValue);
        ExpSetGlobalVar_CheckerValue(ExpTmpLocalVar_CheckerValue);
        // Scaling with factor 0 and offset 1 turns every pixel of the base image into 1, whatever
        // its starting value.
        HOperatorSet.ScaleImage(ExpTmpOutVar_0, out ExpTmpLocalVar_SetGrayImage, 0.0, 1.0);
        ExpSetGlobalVar_SetGrayImage(ExpTmpLocalVar_SetGrayImage);
        // SetGrayval writes into the stored SetGrayImage itself. The result has 0 wherever row
        // plus column is odd and 1 wherever it is even, e.g. (0,1) becomes 0 and (1,1) stays 1.
        HOperatorSet.SetGrayval(ExpGetGlobalVar_SetGrayImage(), ExpGetGlobalVar_CheckerRows(),
            ExpGetGlobalVar_CheckerColumns(), ExpGetGlobalVar_CheckerValue());

        // SetGrayImage was created by ScaleImage as a separate image, so disposing the base image
        // and the rectangle here leaves the stored globals intact.
        ExpTmpOutVar_0.Dispose();
        ExpTmpOutVar_1.Dispose();

        return;
    }
    /// <summary>
    /// Appends ho_RegionHuahen to a copy of ho_o_HDetectObj; the input object itself is not
    /// modified. If the union of ho_RegionHuahen covers no more than 1 pixel, a 2 by 2 placeholder
    /// square at the origin is appended instead. The output therefore always has at least one more
    /// object than the input, which keeps positions aligned from call to call.
    /// </summary>
    public void concat_region(HObject ho_RegionHuahen, HObject ho_o_HDetectObj,
        out HObject ho_o_HDetectObjOut)
    {


        // Local iconic variables 

        HObject ho_UnionRegions, ho_ObjectSelected = null;

        // Local control variables 

        HTuple hv_Area, hv_Row, hv_Column;
        // Initialize local and output iconic variables 
        HOperatorSet.GenEmptyObj(out ho_o_HDetectObjOut);
        HOperatorSet.GenEmptyObj(out ho_UnionRegions);
        HOperatorSet.GenEmptyObj(out ho_ObjectSelected);
        ho_o_HDetectObjOut.Dispose();
        ho_o_HDetectObjOut = ho_o_HDetectObj.CopyObj(1, -1);
        ho_UnionRegions.Dispose();
        // Union1 merges all of ho_RegionHuahen into one region, so hv_Area holds a single total
        // area. An empty input gives area 0 and takes the placeholder branch.
        HOperatorSet.Union1(ho_RegionHuahen, out ho_UnionRegions);
        HOperatorSet.AreaCenter(ho_UnionRegions, out hv_Area, out hv_Row, out hv_Column);
        ho_ObjectSelected.Dispose();
        // The rectangle from (0,0) to (1,1) covers 4 pixels. It stands in for a missing or
        // one-pixel result.
        HOperatorSet.GenRectangle1(out ho_ObjectSelected, 0, 0, 1, 1);
        // When the test passes, the regions are appended as given and not as their union. An input
        // holding three regions adds three objects.
        if ((int)(new HTuple(hv_Area.TupleGreater(1))) != 0)
        {
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ConcatObj(ho_o_HDetectObjOut, ho_RegionHuahen, out ExpTmpOutVar_0
                    );
                ho_o_HDetectObjOut.Dispose();
                ho_o_HDetectObjOut = ExpTmpOutVar_0;
            }
        }
        else
        {
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.ConcatObj(ho_o_HDetectObjOut, ho_ObjectSelected, out ExpTmpOutVar_0
                    );
                ho_o_HDetectObjOut.Dispose();
                ho_o_HDetectObjOut = ExpTmpOutVar_0;
            }
        }
        ho_UnionRegions.Dispose();
        ho_ObjectSelected.Dispose();

        return;
    }
    /// <summary>
    /// Crops ho_Image to a square around the widest connected component of ho_o_HDetectObj, then
    /// multiplies its gray values by a factor chosen from the index of the largest-area object.
    /// hv_SmallIndex returns every 0-based index that has that largest area. If no component has a
    /// radius over 1.5, hv_SmallIndex is -1 and ho_o_HSamllImage stays an empty object.
    /// </summary>
    public void SmallImage(HObject ho_o_HDetectObj, HObject ho_Image, out HObject ho_o_HSamllImage,
        out HTuple hv_SmallIndex)
    {



        // Local iconic variables 

        HObject ho_ConnectedRegions, ho_SmallRegion = null;

        // Local control variables 

        HTuple hv_Radius, hv_Row, hv_Column, hv_Beyond, hv_BeyondV;
        HTuple hv_Area, hv_Row1, hv_Column1;
        // Initialize local and output iconic variables 
        HOperatorSet.GenEmptyObj(out ho_o_HSamllImage);
        HOperatorSet.GenEmptyObj(out ho_ConnectedRegions);
        HOperatorSet.GenEmptyObj(out ho_SmallRegion);
        hv_SmallIndex = new HTuple();
        ho_ConnectedRegions.Dispose();
        // Connection splits every input region into separate components, so the circle radii here
        // describe components, not the original objects.
        HOperatorSet.Connection(ho_o_HDetectObj, out ho_ConnectedRegions);
        HOperatorSet.SmallestCircle(ho_ConnectedRegions, out hv_Row, out hv_Column, out hv_Radius);
        // TupleAnd with 1 leaves the result of the comparison unchanged. Only the test of the
        // largest radius against 1.5 decides the branch.
        if ((int)((new HTuple(((hv_Radius.TupleMax())).TupleGreater(1.5))).TupleAnd(1)) != 0)
        {
            // Of the components whose radius is within 0.00001 of the maximum, the first is
            // cropped, as the domain takes one region.
            HOperatorSet.TupleGreaterEqualElem(hv_Radius, (hv_Radius.TupleMax()) - 0.00001, out hv_Beyond);
            HOperatorSet.TupleFind(hv_Beyond, 1, out hv_BeyondV);
            hv_BeyondV = hv_BeyondV.TupleSelect(0);
            hv_Row = hv_Row.TupleSelect(hv_BeyondV);
            hv_Column = hv_Column.TupleSelect(hv_BeyondV);
            hv_Radius = hv_Radius.TupleSelect(hv_BeyondV);
            {
                HTuple ExpTmpOutVar_0;
                // The half-width of the crop is at least 100. A component with radius 40 centered
                // at (500,600) gives rows 400 to 700 and columns 500 to 700, a 201 by 201 crop.
                HOperatorSet.TupleMax2(hv_Radius, 100, out ExpTmpOutVar_0);
                hv_Radius = ExpTmpOutVar_0;
            }
            ho_SmallRegion.Dispose();
            HOperatorSet.GenRectangle1(out ho_SmallRegion, hv_Row - hv_Radius, hv_Column - hv_Radius,
                hv_Row + hv_Radius, hv_Column + hv_Radius);
            ho_o_HSamllImage.Dispose();
            // ReduceDomain followed by CropDomain gives a new image holding only the square, with
            // its origin moved to the square's top-left corner.
            HOperatorSet.ReduceDomain(ho_Image, ho_SmallRegion, out ho_o_HSamllImage);
            {
                HObject ExpTmpOutVar_0;
                HOperatorSet.CropDomain(ho_o_HSamllImage, out ExpTmpOutVar_0);
                ho_o_HSamllImage.Dispose();
                ho_o_HSamllImage = ExpTmpOutVar_0;
            }
            // The area comparison uses the original objects, not the components. The object used
            // for scaling can therefore differ from the component that set the crop.
            HOperatorSet.AreaCenter(ho_o_HDetectObj, out hv_Area, out hv_Row1, out hv_Column1);
            HOperatorSet.TupleGreaterEqualElem(hv_Area, (hv_Area.TupleMax()) - 0.00001, out hv_Beyond);
            HOperatorSet.TupleFind(hv_Beyond, 1, out hv_BeyondV);
            hv_SmallIndex = hv_BeyondV.Clone();
            //11 脱晶
            //2暗片
            //1轻划痕
            //6露浆
            //8污染
            switch (hv_BeyondV.TupleSelect(0).I)
            {
                // Each case multiplies the gray values by its factor with offset 0. In a byte
                // image the results are clipped at 255, so gray 60 times 5 gives 255. Indices not
                // listed leave the crop unscaled.
                case 1:
                    {
                        HObject ExpTmpOutVar_0;
                        HOperatorSet.ScaleImage(ho_o_HSamllImage, out ExpTmpOutVar_0, 5, 0);
                        ho_o_HSamllImage.Dispose();
                        ho_o_HSamllImage = ExpTmpOutVar_0;
                    }
                    break;
                case 2:
                    {
                        HObject ExpTmpOutVar_0;
                        HOperatorSet.ScaleImage(ho_o_HSamllImage, out ExpTmpOutVar_0, 4, 0);
                        ho_o_HSamllImage.Dispose();
                        ho_o_HSamllImage = ExpTmpOutVar_0;
                    }
                    break;
                case 11:
                    {
                        HObject ExpTmpOutVar_0;
                        HOperatorSet.ScaleImage(ho_o_HSamllImage, out ExpTmpOutVar_0, 1.5, 0);
                        ho_o_HSamllImage.Dispose();
                        ho_o_HSamllImage = ExpTmpOutVar_0;
                    }
                    break;
                case 6:
                    {
                        HObject ExpTmpOutVar_0;
                        HOperatorSet.ScaleImage(ho_o_HSamllImage, out ExpTmpOutVar_0, 6, 0);
                        ho_o_HSamllImage.Dispose();
                        ho_o_HSamllImage = ExpTmpOutVar_0;
                    }
                    break;
                case 8:
                    {
                        HObject ExpTmpOutVar_0;
                        HOperatorSet.ScaleImage(ho_o_HSamllImage, out ExpTmpOutVar_0, 3, 0);
                        ho_o_HSamllImage.Dispose();
                        ho_o_HSamllImage = ExpTmpOutVar_0;
                    }
                    break;
            }
        }
        else
        {
            // On this path ho_o_HSamllImage is left as the empty object created at the start.
            hv_SmallIndex = -1;
        }
        ho_ConnectedRegions.Dispose();
        ho_SmallRegion.Dispose();

        return;
    }
    /// <summary>
    /// Adds one entry to each of the three catalogue tuples. Only the length of defectType is
    /// checked, so the three globals stay aligned only if they are always changed together, as
    /// happens here and in GetParam.
    /// </summary>
    public void InitParm(HTuple hv_DefectType, HTuple hv_DefectItemType, HTuple hv_Mode)
    {
        HTuple ExpTmpLocalVar_defectType, ExpTmpLocalVar_defectItemType;
        HTuple ExpTmpLocalVar_mode;
        // A non-empty catalogue gets the new values appended, so calling with "X" after ["A","B"]
        // gives ["A","B","X"].
        if ((int)(new HTuple(((ExpGetGlobalVar_defectType())).TupleLength())).TupleGreater(0) != 0)
        {
            ExpTmpLocalVar_defectType = ((ExpGetGlobalVar_defectType())).TupleConcat(hv_DefectType);
            ExpSetGlobalVar_defectType(ExpTmpLocalVar_defectType);
            ExpTmpLocalVar_defectItemType = ((ExpGetGlobalVar_defectItemType())).TupleConcat(hv_DefectItemType);
            ExpSetGlobalVar_defectItemType(ExpTmpLocalVar_defectItemType);
            ExpTmpLocalVar_mode = ((ExpGetGlobalVar_mode())).TupleConcat(hv_Mode);
            ExpSetGlobalVar_mode(ExpTmpLocalVar_mode);
        }
        else
        {
            // When the catalogue is empty, the globals get clones of the arguments, and the
            // caller's tuples are not shared with them.
            ExpTmpLocalVar_defectType = hv_DefectType.Clone();
            ExpSetGlobalVar_defectType(ExpTmpLocalVar_defectType);
            ExpTmpLocalVar_defectItemType = hv_DefectItemType.Clone();
            ExpSetGlobalVar_defectItemType(ExpTmpLocalVar_defectItemType);
            ExpTmpLocalVar_mode = hv_Mode.Clone();
            ExpSetGlobalVar_mode(ExpTmpLocalVar_mode);
        }
        return;
    }



}
