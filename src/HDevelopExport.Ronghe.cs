/*
 * Resolves overlaps among thirteen sets of regions, one set per category, by picking the largest
 * region first. Each input is split into connected components. On each pass the method measures
 * every remaining component, takes the single largest one across all categories and adds it to
 * that category's output. It then drops, from every category, each remaining component that shares
 * any pixel with it, including the picked one. Passes repeat until no component with positive area
 * is left, so a component is kept only if it touched no larger component picked before it.
 */
using HalconDotNet;

public partial class HDevelopExport
{

   /// <summary>
   /// Input X feeds only output X3, and the inputs are only read, never changed or disposed. The
   /// caller owns all thirteen outputs and must dispose them. Each output is one region holding the
   /// union of the components picked for its category, which may be none.
   /// </summary>
   public void Ronghe ( HObject ho_RegionEdge, HObject ho_RegionChip,
       HObject ho_RegionDuanShan, HObject ho_RegionCuShanH, HObject ho_RegionJieDian,
       HObject ho_RegionXianHen, HObject ho_RegionLouJ, HObject ho_RegionBaiDian,
       HObject ho_RegionSeCha, HObject ho_RegionZangwu, HObject ho_RegionHong,
       HObject ho_RegionKaDian, HObject ho_RegionHuaHen, out HObject ho_RegionEdge3,
       out HObject ho_RegionChip3, out HObject ho_RegionDuanShan3, out HObject ho_RegionCuShanH3,
       out HObject ho_RegionJieDian3, out HObject ho_RegionXianHen3, out HObject ho_RegionLouJ3,
       out HObject ho_RegionBaiDian3, out HObject ho_RegionSeCha3, out HObject ho_RegionZangwu3,
       out HObject ho_RegionHong3, out HObject ho_RegionKaDian3, out HObject ho_RegionHuaHen3 )
   {



       // Local iconic variables 
       HObject ho_RegionEdgeT, ho_RegionChipT, ho_RegionZangwuT;
       HObject ho_RegionSeChaT, ho_RegionLouJT, ho_RegionKaDianT;
       HObject ho_RegionCuShanHT, ho_RegionHuaHenT, ho_RegionXianHenT;
       HObject ho_RegionHongT, ho_RegionDuanShanT, ho_RegionJieDianT;
       // ho_Region holds the component picked on the current pass and is reused on every pass.
       // After the loop it also serves as the prototype that clears overlapping components from
       // all thirteen working sets.
       HObject ho_RegionBaiDianT, ho_Region = null;

       // Local control variables 
       HTuple hv_I = null, hv_Area = new HTuple();
       // hv_Row and hv_Column only receive the centers that AreaCenter returns, and nothing reads
       // them.
       HTuple hv_Row = new HTuple(), hv_Column = new HTuple();
       // Each hv_AreaN is rebuilt every pass from one working set. Entry k is the area of
       // component k+1 in that set, which is what lets TupleFind map a winning area back to a
       // component index.
       HTuple hv_Area1 = new HTuple(), hv_Area2 = new HTuple(), hv_Area3 = new HTuple();
       HTuple hv_Area4 = new HTuple(), hv_Area5 = new HTuple(), hv_Area6 = new HTuple();
       HTuple hv_Area7 = new HTuple(), hv_Area8 = new HTuple(), hv_Area9 = new HTuple();
       HTuple hv_Area10 = new HTuple(), hv_Area11 = new HTuple(), hv_Area12 = new HTuple();
       // hv_Max through hv_Max12 hold each category's largest remaining area, or 0. hv_Max13
       // gathers them into one 13-entry tuple whose position identifies the category.
       HTuple hv_Max = new HTuple(), hv_Max1 = new HTuple(), hv_Max2 = new HTuple();
       HTuple hv_Max3 = new HTuple(), hv_Max4 = new HTuple(), hv_Max5 = new HTuple();
       HTuple hv_Max6 = new HTuple(), hv_Max7 = new HTuple(), hv_Max8 = new HTuple();
       HTuple hv_Max9 = new HTuple(), hv_Max10 = new HTuple(), hv_Max11 = new HTuple();
       // hv_MaxIndex holds the positions in hv_Max13 that equal the overall maximum. hv_MaxIndex1
       // holds the positions of that area inside the winning category's area tuple.
       HTuple hv_Max12 = new HTuple(), hv_Max13 = new HTuple(), hv_MaxIndex = new HTuple();
       HTuple hv_MaxIndex1 = new HTuple();
       // Initialize local and output iconic variables 
       HOperatorSet.GenEmptyObj(out ho_RegionEdge3);
       // Every iconic variable starts as an empty object so that each later Dispose-then-assign
       // step has something valid to release.
       HOperatorSet.GenEmptyObj(out ho_RegionChip3);
       HOperatorSet.GenEmptyObj(out ho_RegionDuanShan3);
       HOperatorSet.GenEmptyObj(out ho_RegionCuShanH3);
       HOperatorSet.GenEmptyObj(out ho_RegionJieDian3);
       HOperatorSet.GenEmptyObj(out ho_RegionXianHen3);
       HOperatorSet.GenEmptyObj(out ho_RegionLouJ3);
       HOperatorSet.GenEmptyObj(out ho_RegionBaiDian3);
       HOperatorSet.GenEmptyObj(out ho_RegionSeCha3);
       HOperatorSet.GenEmptyObj(out ho_RegionZangwu3);
       HOperatorSet.GenEmptyObj(out ho_RegionHong3);
       HOperatorSet.GenEmptyObj(out ho_RegionKaDian3);
       HOperatorSet.GenEmptyObj(out ho_RegionHuaHen3);
       // The T variables are the working sets of components. They shrink on every pass and are
       // released at the end.
       HOperatorSet.GenEmptyObj(out ho_RegionEdgeT);
       HOperatorSet.GenEmptyObj(out ho_RegionChipT);
       HOperatorSet.GenEmptyObj(out ho_RegionZangwuT);
       HOperatorSet.GenEmptyObj(out ho_RegionSeChaT);
       HOperatorSet.GenEmptyObj(out ho_RegionLouJT);
       HOperatorSet.GenEmptyObj(out ho_RegionKaDianT);
       HOperatorSet.GenEmptyObj(out ho_RegionCuShanHT);
       HOperatorSet.GenEmptyObj(out ho_RegionHuaHenT);
       HOperatorSet.GenEmptyObj(out ho_RegionXianHenT);
       HOperatorSet.GenEmptyObj(out ho_RegionHongT);
       HOperatorSet.GenEmptyObj(out ho_RegionDuanShanT);
       HOperatorSet.GenEmptyObj(out ho_RegionJieDianT);
       HOperatorSet.GenEmptyObj(out ho_RegionBaiDianT);
       HOperatorSet.GenEmptyObj(out ho_Region);

       // Each output is replaced by one region with no pixels. Union2 then has a single region to
       // merge each picked component into, and a category that is never picked still returns one
       // empty region rather than no object.
       ho_RegionEdge3.Dispose();
       HOperatorSet.GenEmptyRegion(out ho_RegionEdge3);
       ho_RegionChip3.Dispose();
       HOperatorSet.GenEmptyRegion(out ho_RegionChip3);
       ho_RegionZangwu3.Dispose();
       HOperatorSet.GenEmptyRegion(out ho_RegionZangwu3);
       ho_RegionSeCha3.Dispose();
       HOperatorSet.GenEmptyRegion(out ho_RegionSeCha3);
       ho_RegionLouJ3.Dispose();
       HOperatorSet.GenEmptyRegion(out ho_RegionLouJ3);
       ho_RegionKaDian3.Dispose();
       HOperatorSet.GenEmptyRegion(out ho_RegionKaDian3);
       ho_RegionHuaHen3.Dispose();
       HOperatorSet.GenEmptyRegion(out ho_RegionHuaHen3);
       ho_RegionHong3.Dispose();
       HOperatorSet.GenEmptyRegion(out ho_RegionHong3);
       ho_RegionCuShanH3.Dispose();
       HOperatorSet.GenEmptyRegion(out ho_RegionCuShanH3);
       ho_RegionDuanShan3.Dispose();
       HOperatorSet.GenEmptyRegion(out ho_RegionDuanShan3);
       ho_RegionXianHen3.Dispose();
       HOperatorSet.GenEmptyRegion(out ho_RegionXianHen3);
       ho_RegionJieDian3.Dispose();
       HOperatorSet.GenEmptyRegion(out ho_RegionJieDian3);
       ho_RegionBaiDian3.Dispose();
       HOperatorSet.GenEmptyRegion(out ho_RegionBaiDian3);

       //根据类型进行分类 *******
       ho_RegionEdgeT.Dispose();
       HOperatorSet.Connection(ho_RegionEdge, out ho_RegionEdgeT);
       ho_RegionChipT.Dispose();
       HOperatorSet.Connection(ho_RegionChip, out ho_RegionChipT);
       ho_RegionZangwuT.Dispose();
       HOperatorSet.Connection(ho_RegionZangwu, out ho_RegionZangwuT);
       ho_RegionSeChaT.Dispose();
       HOperatorSet.Connection(ho_RegionSeCha, out ho_RegionSeChaT);
       ho_RegionLouJT.Dispose();
       HOperatorSet.Connection(ho_RegionLouJ, out ho_RegionLouJT);
       ho_RegionKaDianT.Dispose();
       HOperatorSet.Connection(ho_RegionKaDian, out ho_RegionKaDianT);
       ho_RegionCuShanHT.Dispose();
       HOperatorSet.Connection(ho_RegionCuShanH, out ho_RegionCuShanHT);
       ho_RegionHuaHenT.Dispose();
       HOperatorSet.Connection(ho_RegionHuaHen, out ho_RegionHuaHenT);
       ho_RegionXianHenT.Dispose();
       HOperatorSet.Connection(ho_RegionXianHen, out ho_RegionXianHenT);
       ho_RegionHongT.Dispose();
       HOperatorSet.Connection(ho_RegionHong, out ho_RegionHongT);
       ho_RegionDuanShanT.Dispose();
       HOperatorSet.Connection(ho_RegionDuanShan, out ho_RegionDuanShanT);
       ho_RegionJieDianT.Dispose();
       HOperatorSet.Connection(ho_RegionJieDian, out ho_RegionJieDianT);
       ho_RegionBaiDianT.Dispose();
       HOperatorSet.Connection(ho_RegionBaiDian, out ho_RegionBaiDianT);


       // hv_I is only a loop flag. It starts at 1 and becomes 0 once no component with positive
       // area remains.
       hv_I = 1;
       // The loop always ends once the sets hold no component with positive area. Each pass
       // removes the picked component from its own set, because it overlaps itself by its full
       // area.
       while ((int)(new HTuple(hv_I.TupleGreater(0))) != 0)
       {
           //选择大者
           HOperatorSet.AreaCenter(ho_RegionEdgeT, out hv_Area, out hv_Row, out hv_Column);
           // An empty working set gives an empty area tuple. Substituting 0 keeps exactly one
           // entry per category in hv_Max13, so position k always refers to the same category.
           if ((int)(new HTuple(new HTuple(hv_Area.TupleLength()).TupleGreater(0))) != 0)
           {
               hv_Max = hv_Area.TupleMax();
           }
           else
           {
               hv_Max = 0;
           }
           // The AreaCenter calls do not run in category-index order. The index a category gets
           // comes from where its max is concatenated into hv_Max13, not from this order.
           HOperatorSet.AreaCenter(ho_RegionZangwuT, out hv_Area1, out hv_Row, out hv_Column);
           if ((int)(new HTuple(new HTuple(hv_Area1.TupleLength()).TupleGreater(0))) != 0)
           {
               hv_Max1 = hv_Area1.TupleMax();
           }
           else
           {
               hv_Max1 = 0;
           }
           HOperatorSet.AreaCenter(ho_RegionSeChaT, out hv_Area2, out hv_Row, out hv_Column);
           if ((int)(new HTuple(new HTuple(hv_Area2.TupleLength()).TupleGreater(0))) != 0)
           {
               hv_Max2 = hv_Area2.TupleMax();
           }
           else
           {
               hv_Max2 = 0;
           }
           HOperatorSet.AreaCenter(ho_RegionLouJT, out hv_Area3, out hv_Row, out hv_Column);
           if ((int)(new HTuple(new HTuple(hv_Area3.TupleLength()).TupleGreater(0))) != 0)
           {
               hv_Max3 = hv_Area3.TupleMax();
           }
           else
           {
               hv_Max3 = 0;
           }
           HOperatorSet.AreaCenter(ho_RegionChipT, out hv_Area4, out hv_Row, out hv_Column);
           if ((int)(new HTuple(new HTuple(hv_Area4.TupleLength()).TupleGreater(0))) != 0)
           {
               hv_Max4 = hv_Area4.TupleMax();
           }
           else
           {
               hv_Max4 = 0;
           }
           HOperatorSet.AreaCenter(ho_RegionCuShanHT, out hv_Area5, out hv_Row, out hv_Column);
           if ((int)(new HTuple(new HTuple(hv_Area5.TupleLength()).TupleGreater(0))) != 0)
           {
               hv_Max5 = hv_Area5.TupleMax();
           }
           else
           {
               hv_Max5 = 0;
           }
           HOperatorSet.AreaCenter(ho_RegionKaDianT, out hv_Area6, out hv_Row, out hv_Column);
           if ((int)(new HTuple(new HTuple(hv_Area6.TupleLength()).TupleGreater(0))) != 0)
           {
               hv_Max6 = hv_Area6.TupleMax();
           }
           else
           {
               hv_Max6 = 0;
           }
           HOperatorSet.AreaCenter(ho_RegionXianHenT, out hv_Area7, out hv_Row, out hv_Column);
           if ((int)(new HTuple(new HTuple(hv_Area7.TupleLength()).TupleGreater(0))) != 0)
           {
               hv_Max7 = hv_Area7.TupleMax();
           }
           else
           {
               hv_Max7 = 0;
           }
           HOperatorSet.AreaCenter(ho_RegionHuaHenT, out hv_Area8, out hv_Row, out hv_Column);
           if ((int)(new HTuple(new HTuple(hv_Area8.TupleLength()).TupleGreater(0))) != 0)
           {
               hv_Max8 = hv_Area8.TupleMax();
           }
           else
           {
               hv_Max8 = 0;
           }
           HOperatorSet.AreaCenter(ho_RegionHongT, out hv_Area9, out hv_Row, out hv_Column);
           if ((int)(new HTuple(new HTuple(hv_Area9.TupleLength()).TupleGreater(0))) != 0)
           {
               hv_Max9 = hv_Area9.TupleMax();
           }
           else
           {
               hv_Max9 = 0;
           }
           HOperatorSet.AreaCenter(ho_RegionDuanShanT, out hv_Area10, out hv_Row, out hv_Column);
           if ((int)(new HTuple(new HTuple(hv_Area10.TupleLength()).TupleGreater(0))) != 0)
           {
               hv_Max10 = hv_Area10.TupleMax();
           }
           else
           {
               hv_Max10 = 0;
           }
           HOperatorSet.AreaCenter(ho_RegionJieDianT, out hv_Area11, out hv_Row, out hv_Column);
           if ((int)(new HTuple(new HTuple(hv_Area11.TupleLength()).TupleGreater(0))) != 0)
           {
               hv_Max11 = hv_Area11.TupleMax();
           }
           else
           {
               hv_Max11 = 0;
           }
           HOperatorSet.AreaCenter(ho_RegionBaiDianT, out hv_Area12, out hv_Row, out hv_Column);
           if ((int)(new HTuple(new HTuple(hv_Area12.TupleLength()).TupleGreater(0))) != 0)
           {
               hv_Max12 = hv_Area12.TupleMax();
           }
           else
           {
               hv_Max12 = 0;
           }
           // hv_Max13 is rebuilt from scratch each pass. Its order is Edge 0, Zangwu 1, SeCha 2,
           // LouJ 3, Chip 4, CuShanH 5, KaDian 6, XianHen 7, HuaHen 8, Hong 9, DuanShan 10,
           // JieDian 11, BaiDian 12. The branch tests below must use these same numbers.
           hv_Max13 = new HTuple();
           hv_Max13 = hv_Max13.TupleConcat(hv_Max);
           hv_Max13 = hv_Max13.TupleConcat(hv_Max1);
           hv_Max13 = hv_Max13.TupleConcat(hv_Max2);
           hv_Max13 = hv_Max13.TupleConcat(hv_Max3);
           hv_Max13 = hv_Max13.TupleConcat(hv_Max4);
           hv_Max13 = hv_Max13.TupleConcat(hv_Max5);
           hv_Max13 = hv_Max13.TupleConcat(hv_Max6);
           hv_Max13 = hv_Max13.TupleConcat(hv_Max7);
           hv_Max13 = hv_Max13.TupleConcat(hv_Max8);
           hv_Max13 = hv_Max13.TupleConcat(hv_Max9);
           hv_Max13 = hv_Max13.TupleConcat(hv_Max10);
           hv_Max13 = hv_Max13.TupleConcat(hv_Max11);
           hv_Max13 = hv_Max13.TupleConcat(hv_Max12);
           // A positive maximum means at least one component with area remains. Example: Edge
           // areas [50,120] and Zangwu [200], with all other sets empty, give hv_Max13 =
           // [120,200,0,…,0]. The maximum is 200, so this pass picks the Zangwu component.
           if ((int)(new HTuple(hv_Max13.TupleMax().TupleGreater(0))) != 0)
           {
               // TupleFind returns every position holding the maximum, and only the first is used.
               // A tie between categories therefore goes to the lower index: Edge 80 against Chip
               // 80 gives [0,4], and Edge wins.
               HOperatorSet.TupleFind(hv_Max13, hv_Max13.TupleMax(), out hv_MaxIndex);
               // Exactly one of the thirteen branches below matches, because
               // hv_MaxIndex.TupleSelect(0) is a single value from 0 to 12. Each branch searches
               // the area tuple of its own category for the maximum to locate the winning
               // component.
               if ((int)(new HTuple(((hv_MaxIndex.TupleSelect(0))).TupleEqual(0))) != 0)
               {
                   HOperatorSet.TupleFind(hv_Area, hv_Max13.TupleMax(), out hv_MaxIndex1);
                   ho_Region.Dispose();
                   // Tuple positions start at 0, but SelectObj counts objects from 1, hence the
                   // +1. Area tuple [50,120] with maximum 120 gives position 1, so object 2 is
                   // selected. If two components in the set share the maximum area, the first one
                   // is taken.
                   HOperatorSet.SelectObj(ho_RegionEdgeT, out ho_Region, (hv_MaxIndex1.TupleSelect(0)) + 1);
                   {
                       HObject ExpTmpOutVar_0;
                       // The picked component is added to the accumulated output region, so
                       // several picks for one category end up as one merged region.
                       HOperatorSet.Union2(ho_RegionEdge3, ho_Region, out ExpTmpOutVar_0);
                       ho_RegionEdge3.Dispose();
                       ho_RegionEdge3 = ExpTmpOutVar_0;
                   }
               }
               // This branch and the remaining ones repeat the Edge pattern, each using its own
               // area tuple, working set and output. Changing a branch's index or its area tuple
               // without the other breaks the link between category and component.
               if ((int)(new HTuple(((hv_MaxIndex.TupleSelect(0))).TupleEqual(1))) != 0)
               {
                   HOperatorSet.TupleFind(hv_Area1, hv_Max13.TupleMax(), out hv_MaxIndex1);
                   ho_Region.Dispose();
                   HOperatorSet.SelectObj(ho_RegionZangwuT, out ho_Region, (hv_MaxIndex1.TupleSelect(
                       0)) + 1);
                   {
                       HObject ExpTmpOutVar_0;
                       HOperatorSet.Union2(ho_RegionZangwu3, ho_Region, out ExpTmpOutVar_0);
                       ho_RegionZangwu3.Dispose();
                       ho_RegionZangwu3 = ExpTmpOutVar_0;
                   }
               }
               if ((int)(new HTuple(((hv_MaxIndex.TupleSelect(0))).TupleEqual(2))) != 0)
               {
                   HOperatorSet.TupleFind(hv_Area2, hv_Max13.TupleMax(), out hv_MaxIndex1);
                   ho_Region.Dispose();
                   HOperatorSet.SelectObj(ho_RegionSeChaT, out ho_Region, (hv_MaxIndex1.TupleSelect(
                       0)) + 1);
                   {
                       HObject ExpTmpOutVar_0;
                       HOperatorSet.Union2(ho_RegionSeCha3, ho_Region, out ExpTmpOutVar_0);
                       ho_RegionSeCha3.Dispose();
                       ho_RegionSeCha3 = ExpTmpOutVar_0;
                   }
               }
               if ((int)(new HTuple(((hv_MaxIndex.TupleSelect(0))).TupleEqual(3))) != 0)
               {
                   HOperatorSet.TupleFind(hv_Area3, hv_Max13.TupleMax(), out hv_MaxIndex1);
                   ho_Region.Dispose();
                   HOperatorSet.SelectObj(ho_RegionLouJT, out ho_Region, (hv_MaxIndex1.TupleSelect(
                       0)) + 1);
                   {
                       HObject ExpTmpOutVar_0;
                       HOperatorSet.Union2(ho_RegionLouJ3, ho_Region, out ExpTmpOutVar_0);
                       ho_RegionLouJ3.Dispose();
                       ho_RegionLouJ3 = ExpTmpOutVar_0;
                   }
               }
               if ((int)(new HTuple(((hv_MaxIndex.TupleSelect(0))).TupleEqual(4))) != 0)
               {
                   HOperatorSet.TupleFind(hv_Area4, hv_Max13.TupleMax(), out hv_MaxIndex1);
                   ho_Region.Dispose();
                   HOperatorSet.SelectObj(ho_RegionChipT, out ho_Region, (hv_MaxIndex1.TupleSelect(
                       0)) + 1);
                   {
                       HObject ExpTmpOutVar_0;
                       HOperatorSet.Union2(ho_RegionChip3, ho_Region, out ExpTmpOutVar_0);
                       ho_RegionChip3.Dispose();
                       ho_RegionChip3 = ExpTmpOutVar_0;
                   }
               }
               if ((int)(new HTuple(((hv_MaxIndex.TupleSelect(0))).TupleEqual(5))) != 0)
               {
                   HOperatorSet.TupleFind(hv_Area5, hv_Max13.TupleMax(), out hv_MaxIndex1);
                   ho_Region.Dispose();
                   HOperatorSet.SelectObj(ho_RegionCuShanHT, out ho_Region, (hv_MaxIndex1.TupleSelect(
                       0)) + 1);
                   {
                       HObject ExpTmpOutVar_0;
                       HOperatorSet.Union2(ho_RegionCuShanH3, ho_Region, out ExpTmpOutVar_0);
                       ho_RegionCuShanH3.Dispose();
                       ho_RegionCuShanH3 = ExpTmpOutVar_0;
                   }
               }
               if ((int)(new HTuple(((hv_MaxIndex.TupleSelect(0))).TupleEqual(6))) != 0)
               {
                   HOperatorSet.TupleFind(hv_Area6, hv_Max13.TupleMax(), out hv_MaxIndex1);
                   ho_Region.Dispose();
                   HOperatorSet.SelectObj(ho_RegionKaDianT, out ho_Region, (hv_MaxIndex1.TupleSelect(
                       0)) + 1);
                   {
                       HObject ExpTmpOutVar_0;
                       HOperatorSet.Union2(ho_RegionKaDian3, ho_Region, out ExpTmpOutVar_0);
                       ho_RegionKaDian3.Dispose();
                       ho_RegionKaDian3 = ExpTmpOutVar_0;
                   }
               }
               if ((int)(new HTuple(((hv_MaxIndex.TupleSelect(0))).TupleEqual(7))) != 0)
               {
                   HOperatorSet.TupleFind(hv_Area7, hv_Max13.TupleMax(), out hv_MaxIndex1);
                   ho_Region.Dispose();
                   HOperatorSet.SelectObj(ho_RegionXianHenT, out ho_Region, (hv_MaxIndex1.TupleSelect(
                       0)) + 1);
                   {
                       HObject ExpTmpOutVar_0;
                       HOperatorSet.Union2(ho_RegionXianHen3, ho_Region, out ExpTmpOutVar_0);
                       ho_RegionXianHen3.Dispose();
                       ho_RegionXianHen3 = ExpTmpOutVar_0;
                   }
               }
               if ((int)(new HTuple(((hv_MaxIndex.TupleSelect(0))).TupleEqual(8))) != 0)
               {
                   HOperatorSet.TupleFind(hv_Area8, hv_Max13.TupleMax(), out hv_MaxIndex1);
                   ho_Region.Dispose();
                   HOperatorSet.SelectObj(ho_RegionHuaHenT, out ho_Region, (hv_MaxIndex1.TupleSelect(
                       0)) + 1);
                   {
                       HObject ExpTmpOutVar_0;
                       HOperatorSet.Union2(ho_RegionHuaHen3, ho_Region, out ExpTmpOutVar_0);
                       ho_RegionHuaHen3.Dispose();
                       ho_RegionHuaHen3 = ExpTmpOutVar_0;
                   }
               }
               if ((int)(new HTuple(((hv_MaxIndex.TupleSelect(0))).TupleEqual(9))) != 0)
               {
                   HOperatorSet.TupleFind(hv_Area9, hv_Max13.TupleMax(), out hv_MaxIndex1);
                   ho_Region.Dispose();
                   HOperatorSet.SelectObj(ho_RegionHongT, out ho_Region, (hv_MaxIndex1.TupleSelect(
                       0)) + 1);
                   {
                       HObject ExpTmpOutVar_0;
                       HOperatorSet.Union2(ho_RegionHong3, ho_Region, out ExpTmpOutVar_0);
                       ho_RegionHong3.Dispose();
                       ho_RegionHong3 = ExpTmpOutVar_0;
                   }
               }
               if ((int)(new HTuple(((hv_MaxIndex.TupleSelect(0))).TupleEqual(10))) != 0)
               {
                   HOperatorSet.TupleFind(hv_Area10, hv_Max13.TupleMax(), out hv_MaxIndex1);
                   ho_Region.Dispose();
                   HOperatorSet.SelectObj(ho_RegionDuanShanT, out ho_Region, (hv_MaxIndex1.TupleSelect(
                       0)) + 1);
                   {
                       HObject ExpTmpOutVar_0;
                       HOperatorSet.Union2(ho_RegionDuanShan3, ho_Region, out ExpTmpOutVar_0);
                       ho_RegionDuanShan3.Dispose();
                       ho_RegionDuanShan3 = ExpTmpOutVar_0;
                   }
               }
               if ((int)(new HTuple(((hv_MaxIndex.TupleSelect(0))).TupleEqual(11))) != 0)
               {
                   HOperatorSet.TupleFind(hv_Area11, hv_Max13.TupleMax(), out hv_MaxIndex1);
                   ho_Region.Dispose();
                   HOperatorSet.SelectObj(ho_RegionJieDianT, out ho_Region, (hv_MaxIndex1.TupleSelect(
                       0)) + 1);
                   {
                       HObject ExpTmpOutVar_0;
                       HOperatorSet.Union2(ho_RegionJieDian3, ho_Region, out ExpTmpOutVar_0);
                       ho_RegionJieDian3.Dispose();
                       ho_RegionJieDian3 = ExpTmpOutVar_0;
                   }
               }
               // Index 12 is the last entry of hv_Max13. Adding a category needs a new max, a new
               // concatenation and a new branch, all with matching indices.
               if ((int)(new HTuple(((hv_MaxIndex.TupleSelect(0))).TupleEqual(12))) != 0)
               {
                   HOperatorSet.TupleFind(hv_Area12, hv_Max13.TupleMax(), out hv_MaxIndex1);
                   ho_Region.Dispose();
                   HOperatorSet.SelectObj(ho_RegionBaiDianT, out ho_Region, (hv_MaxIndex1.TupleSelect(
                       0)) + 1);
                   {
                       HObject ExpTmpOutVar_0;
                       HOperatorSet.Union2(ho_RegionBaiDian3, ho_Region, out ExpTmpOutVar_0);
                       ho_RegionBaiDian3.Dispose();
                       ho_RegionBaiDian3 = ExpTmpOutVar_0;
                   }
               }
               {
                   HObject ExpTmpOutVar_0;
                   // SelectShapeProto with "overlaps_abs" between 0 and 0 keeps only components
                   // whose overlap area with ho_Region is exactly zero. Anything touching the
                   // picked component is dropped, including the picked component itself. In the
                   // example, an Edge component of 120 that overlaps the picked 200 is discarded,
                   // not merged, while a disjoint Edge component of 50 stays and is picked on a
                   // later pass.
                   HOperatorSet.SelectShapeProto(ho_RegionEdgeT, ho_Region, out ExpTmpOutVar_0, "overlaps_abs",
                       0, 0);
                   ho_RegionEdgeT.Dispose();
                   ho_RegionEdgeT = ExpTmpOutVar_0;
               }
               {
                   HObject ExpTmpOutVar_0;
                   // The same filter runs on every category, not only the winning one. This is
                   // what makes a larger component from one category suppress smaller overlapping
                   // components from all the others.
                   HOperatorSet.SelectShapeProto(ho_RegionZangwuT, ho_Region, out ExpTmpOutVar_0,
                       "overlaps_abs", 0, 0);
                   ho_RegionZangwuT.Dispose();
                   ho_RegionZangwuT = ExpTmpOutVar_0;
               }
               {
                   HObject ExpTmpOutVar_0;
                   HOperatorSet.SelectShapeProto(ho_RegionSeChaT, ho_Region, out ExpTmpOutVar_0,
                       "overlaps_abs", 0, 0);
                   ho_RegionSeChaT.Dispose();
                   ho_RegionSeChaT = ExpTmpOutVar_0;
               }
               {
                   HObject ExpTmpOutVar_0;
                   HOperatorSet.SelectShapeProto(ho_RegionLouJT, ho_Region, out ExpTmpOutVar_0, "overlaps_abs",
                       0, 0);
                   ho_RegionLouJT.Dispose();
                   ho_RegionLouJT = ExpTmpOutVar_0;
               }
               {
                   HObject ExpTmpOutVar_0;
                   HOperatorSet.SelectShapeProto(ho_RegionChipT, ho_Region, out ExpTmpOutVar_0, "overlaps_abs",
                       0, 0);
                   ho_RegionChipT.Dispose();
                   ho_RegionChipT = ExpTmpOutVar_0;
               }
               {
                   HObject ExpTmpOutVar_0;
                   HOperatorSet.SelectShapeProto(ho_RegionCuShanHT, ho_Region, out ExpTmpOutVar_0,
                       "overlaps_abs", 0, 0);
                   ho_RegionCuShanHT.Dispose();
                   ho_RegionCuShanHT = ExpTmpOutVar_0;
               }
               {
                   HObject ExpTmpOutVar_0;
                   HOperatorSet.SelectShapeProto(ho_RegionKaDianT, ho_Region, out ExpTmpOutVar_0,
                       "overlaps_abs", 0, 0);
                   ho_RegionKaDianT.Dispose();
                   ho_RegionKaDianT = ExpTmpOutVar_0;
               }
               {
                   HObject ExpTmpOutVar_0;
                   HOperatorSet.SelectShapeProto(ho_RegionHuaHenT, ho_Region, out ExpTmpOutVar_0,
                       "overlaps_abs", 0, 0);
                   ho_RegionHuaHenT.Dispose();
                   ho_RegionHuaHenT = ExpTmpOutVar_0;
               }
               {
                   HObject ExpTmpOutVar_0;
                   HOperatorSet.SelectShapeProto(ho_RegionXianHenT, ho_Region, out ExpTmpOutVar_0,
                       "overlaps_abs", 0, 0);
                   ho_RegionXianHenT.Dispose();
                   ho_RegionXianHenT = ExpTmpOutVar_0;
               }
               {
                   HObject ExpTmpOutVar_0;
                   HOperatorSet.SelectShapeProto(ho_RegionHongT, ho_Region, out ExpTmpOutVar_0, "overlaps_abs",
                       0, 0);
                   ho_RegionHongT.Dispose();
                   ho_RegionHongT = ExpTmpOutVar_0;
               }
               {
                   HObject ExpTmpOutVar_0;
                   HOperatorSet.SelectShapeProto(ho_RegionDuanShanT, ho_Region, out ExpTmpOutVar_0,
                       "overlaps_abs", 0, 0);
                   ho_RegionDuanShanT.Dispose();
                   ho_RegionDuanShanT = ExpTmpOutVar_0;
               }
               {
                   HObject ExpTmpOutVar_0;
                   HOperatorSet.SelectShapeProto(ho_RegionJieDianT, ho_Region, out ExpTmpOutVar_0,
                       "overlaps_abs", 0, 0);
                   ho_RegionJieDianT.Dispose();
                   ho_RegionJieDianT = ExpTmpOutVar_0;
               }
               {
                   HObject ExpTmpOutVar_0;
                   // After this last filter, every working set holds only components disjoint from
                   // everything picked so far. Components within one set never overlap each other,
                   // since Connection produced them.
                   HOperatorSet.SelectShapeProto(ho_RegionBaiDianT, ho_Region, out ExpTmpOutVar_0,
                       "overlaps_abs", 0, 0);
                   ho_RegionBaiDianT.Dispose();
                   ho_RegionBaiDianT = ExpTmpOutVar_0;
               }
           }
           else
           {
               // All remaining maxima are 0, either because every set is empty or because only
               // components with zero area remain. The loop ends with the outputs as accumulated.
               hv_I = 0;
           }
       }

       // Only the working sets and the scratch region are released here. The thirteen outputs stay
       // alive for the caller.
       ho_RegionEdgeT.Dispose();
       ho_RegionChipT.Dispose();
       ho_RegionZangwuT.Dispose();
       ho_RegionSeChaT.Dispose();
       ho_RegionLouJT.Dispose();
       ho_RegionKaDianT.Dispose();
       ho_RegionCuShanHT.Dispose();
       ho_RegionHuaHenT.Dispose();
       ho_RegionXianHenT.Dispose();
       ho_RegionHongT.Dispose();
       ho_RegionDuanShanT.Dispose();
       ho_RegionJieDianT.Dispose();
       ho_RegionBaiDianT.Dispose();
       ho_Region.Dispose();

       return;
   }

}
