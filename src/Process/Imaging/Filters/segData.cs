/*
 * Builds a tree of rectangular regions from loose bounding boxes and sorts their contents into
 * text boxes, picture boxes and child regions. Boxes are pushed onto the untyped undefineObj stack
 * through the constructors, addObj or combineWith. defineMe then clusters overlapping boxes into
 * child segData nodes. define recurses into children and folds small children or children that
 * group poorly into the text or picture lists. groupText merges nearby text boxes into blocks. The
 * cursor methods, the getAll collectors and the drawing methods read the result afterwards, so
 * they show only what define has sorted.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
namespace Process.Imaging.Filters
{
    class segData
    {
        /// <summary>
        /// x, y, w and h are this region's bounds, with w and h as sizes; the last column is x + w
        /// - 1 and the last row is y + h - 1.
        /// </summary>
        public int x;
        public int y;
        public int w;
        public int h;
        /// <summary>
        /// Cursor for getTextSegment; it stays -1 until setTextPointer finds at least one text
        /// rectangle.
        /// </summary>
        int textPointer;
        int subLayerPointer;
        /// <summary>
        /// Set only by the four-int constructor. A root region keeps boxes that touch its own edge
        /// in defineMe, and groups its own text at the end of define.
        /// </summary>
        bool isRoot;
        /// <summary>
        /// Holds both Rectangle and segData items waiting to be sorted; defineMe tells them apart
        /// by runtime type.
        /// </summary>
        Stack undefineObj;            
        List<segData> subLayer;
        List<Rectangle> text;
        /// <summary>
        /// picture is filled only by define, from children whose groupText fails.
        /// </summary>
        List<Rectangle> picture;
        bool[,] binImage;
        /// <summary>
        /// Set by groupText to the truncated mean width of the text boxes that passed its shape
        /// filter.
        /// </summary>
        public int meanWidthBeforeGroupText;
        public int meanWidthAfterGroupText;
        public segData()
        {
textPointer=-1;
            subLayerPointer=-1;
            undefineObj=new Stack();
            subLayer=new List<segData>();
            text=new List<Rectangle>();
            picture=new List<Rectangle>();
            x = 0;
            y = 0;
            w = 0;
            h = 0;
        }
        /// <summary>
        /// Root constructor: bounds are given directly, the containers start empty and isRoot is
        /// true.
        /// </summary>
        public segData(int xGet, int yGet, int wGet, int hGet)
        {
textPointer=-1;
            subLayerPointer=-1;
            undefineObj=new Stack();
            subLayer=new List<segData>();
            text=new List<Rectangle>();
            picture=new List<Rectangle>();
            x = xGet;
            y = yGet;
            w = wGet;
            h = hGet;
            isRoot = true;
        }
        /// <summary>
        /// Bounds become the union of a and b, and both boxes are queued as unsorted. Example: a =
        /// (0,0,4,4) and b = (2,3,5,2) give x 0, y 0, w = max(3, 6) + 1 - 0 = 7 and h = max(3, 4) +
        /// 1 - 0 = 5.
        /// </summary>
        public segData(Rectangle a, Rectangle b)
        {
textPointer=-1;
            subLayerPointer=-1;
            undefineObj=new Stack();
            subLayer=new List<segData>();
            text=new List<Rectangle>();
            picture=new List<Rectangle>();
            x = System.Math.Min(a.X, b.X);
            y = System.Math.Min(a.Y, b.Y);
            w = System.Math.Max(a.X + a.Width - 1, b.X + b.Width - 1) + 1 - x;
            h = System.Math.Max(a.Y + a.Height - 1, b.Y + b.Height - 1) + 1 - y;
            undefineObj.Push(a);
            undefineObj.Push(b);
        }
        public void setImageData(bool[,] data)
        {
            binImage = data;
        }
        public void addObj(Rectangle a)
        {
            // w and h are computed from the old x and y before those move, then reduced by the new
            // origin. Example: (5,5,4,4) plus (2,6,2,2) gives w = max(8, 3) + 1 = 9, then x = 2
            // and w = 9 - 2 = 7, spanning columns 2..8.
            w = System.Math.Max(x + w - 1, a.X + a.Width - 1) + 1;
            h = System.Math.Max(y + h - 1, a.Y + a.Height - 1) + 1;
            x = System.Math.Min(x, a.X);
            y = System.Math.Min(y, a.Y);
            w -= x;
            h -= y;
            undefineObj.Push(a);
        }
        public Bitmap showSegment(Bitmap pic)
        {
            foreach (Rectangle re in undefineObj)
            {
                drawPosition(re.X, re.Y, re.Width, re.Height, Color.Green, pic);
            }
            return pic;
        }
        /// <summary>
        /// Draws this region in red, its text in green and its pictures in blue, then recurses with
        /// level - 1. Level 0 draws only this node, and level 1 adds its direct children.
        /// </summary>
        public Bitmap showDefinedSegment(Bitmap pic, int level)
        {
            drawPosition(x, y, w, h, Color.Red, pic);
            foreach (Rectangle re in text)
            {
                drawPosition(re.X, re.Y, re.Width, re.Height, Color.Green, pic);
            }
            foreach (Rectangle re in picture)
            {
                drawPosition(re.X, re.Y, re.Width, re.Height, Color.Blue, pic);
            }
            if (level < 1) return pic;
            foreach (segData age in subLayer)
            {
                pic = age.showDefinedSegment(pic, level - 1);
            }
            return pic;
        }
        /// <summary>
        /// Outlines a w by h box by setting its first and last column and row, using the inclusive
        /// ends x + w - 1 and y + h - 1.
        /// </summary>
        void drawPosition(int x, int y, int w, int h, Color co, Bitmap i)
        {
            for (int c = x; c <= w + x - 1; c++)
            {
                i.SetPixel(c, y, co);
                i.SetPixel(c, y + h - 1, co);
            }
            for (int r = y; r <= h + y - 1; r++)
            {
                i.SetPixel(x, r, co);
                i.SetPixel(x + w - 1, r, co);
            }
        }
        /// <summary>
        /// Truncated integer mean of the text widths; it returns 0 when there is no text.
        /// </summary>
        int getTextWidthMean()
        {
            int wi = 0;            
            foreach (Rectangle rec in text)
            {
                wi += rec.Width;
            }
            if (text.Count > 0)
            {
                return wi / text.Count;
            }
            else return 0;
        }
        int getTextHeightMean()
        {
            int hi = 0;            
            foreach (Rectangle rec in text)
            {
                hi += rec.Height;
            }
            if (text.Count > 0)
            {
                return hi / text.Count;
            }
            else return 0;
        }
        /// <summary>
        /// Smallest rectangle covering both inputs, using the same inclusive-edge arithmetic as the
        /// two-rectangle constructor.
        /// </summary>
        public Rectangle merge(Rectangle a, Rectangle b)
        {
            int xM = System.Math.Min(a.X, b.X);
            int yM = System.Math.Min(a.Y, b.Y);
            int wM = System.Math.Max(a.X + a.Width - 1, b.X + b.Width - 1) + 1 - xM;
            int hM = System.Math.Max(a.Y + a.Height - 1, b.Y + b.Height - 1) + 1 - yM;
            return new Rectangle(xM, yM, wM, hM);
        }
        /// <summary>
        /// Merges this region's text boxes into blocks and reports whether they collapsed into few
        /// enough blocks.
        /// </summary>
        public bool groupText()
        {
            Stack<Rectangle> tempRe = new Stack<Rectangle>();
            int widthMean, heightMean;
            int count = 0, diff;
            foreach (Rectangle re in text)
            {
                // Drops boxes with a side of 1, or with a side ratio of 10 or more; a 2 by 25 box
                // fails because 2 * 10 is not above 25.
                if (re.Width * 10 > re.Height && re.Height * 10 > re.Width&&re.Height>1&&re.Width>1)
                {
                    tempRe.Push(re);
                }
            }
            // text is refilled from the stack only so the means cover the filtered boxes; it is
            // then cleared to collect blocks.
            text = new List<Rectangle>(tempRe);
            diff = tempRe.Count;
            widthMean = getTextWidthMean();         
            heightMean = getTextHeightMean();
            meanWidthBeforeGroupText = widthMean;
            text = new List<Rectangle>();
            Rectangle temp,temp1;
            // Each popped box tries to join an existing block. It qualifies when, widened by up to
            // three times the mean width on each side, it overlaps the block. It also qualifies
            // when, heightened by up to the mean height, it overlaps the block and both its left
            // and right edges lie within 10 pixels of the block's.
            while (tempRe.Count > 0) {
                temp = tempRe.Pop();
                int i=0;
                bool a = false;
                for (; i < text.Count&&!a; i++)
                {
                    if (!isOverlap(expandWidth(temp, widthMean), text[i]))
                    {
                        if (!isOverlap(expandHeight(temp, heightMean), text[i])) continue;
                        if (System.Math.Abs(temp.X - text[i].X) >= 10) continue;
                        if (System.Math.Abs((temp.X + temp.Width) - (text[i].X + text[i].Width)) >= 10) continue;
                    }
                    // A join is refused if the merged box would overlap any child region or
                    // picture. An accepted merge is pushed back onto the stack, so the grown block
                    // is tested against the remaining blocks again. A box that joins nothing
                    // becomes a new block.
                    bool nopass=true;
                    for (int j = 0; j < subLayer.Count && nopass!=false; j++)
                    {
                        temp1 = merge(text[i], temp);
                        if (isOverlap(subLayer[j].toRectangle(), temp1))
                        { nopass = false; }
                    }
                    for (int j = 0; j < picture.Count && nopass != false; j++)
                    {
                        temp1 = merge(text[i], temp);
                        if (isOverlap(picture[j], temp1))
                        { nopass = false; }
                    }
                    if (nopass)
                    {
                        tempRe.Push(merge(text[i], temp));
                        text.Remove(text[i]);
                        a = true;
                        count++;
                    }
                }
                if (!a)
                {
                    text.Add(temp);
                }
            }
            int deljunk = 0;
            // Blocks narrower than the pre-merge mean width are discarded and counted in deljunk;
            // i advances only when nothing was removed.
            for (int i = 0; i < text.Count; )
            {
                if (text[i].Width < widthMean)
                {
                    text.Remove(text[i]);
                    deljunk++;
                }
                else i++;
            }
            // Succeeds only if few blocks remain. Example: 30 filtered boxes and 4 discarded
            // blocks allow at most 30 / 3 - 4 = 6 blocks, so 7 blocks return false.
            if(text.Count>diff/3-deljunk)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Widens a by min(3 * wEx, 3 * a.Width) on each side. Example: width 4 and wEx 10 give 12,
        /// so X moves 12 left and the width becomes 28.
        /// </summary>
        public Rectangle expandWidth(Rectangle a, int wEx)
        {
            wEx = System.Math.Min(wEx * 3, a.Width * 3);
            return new Rectangle(a.X - wEx, a.Y, a.Width + 2 * wEx, a.Height);
        }
        /// <summary>
        /// Heightens a by min(hEx, a.Height) both above and below.
        /// </summary>
        public Rectangle expandHeight(Rectangle a, int hEx)
        {
            hEx = System.Math.Min(hEx, a.Height);
            return new Rectangle(a.X, a.Y - hEx, a.Width, a.Height + 2 * hEx);
        }
        //=========================================================================
        //----------------Traveling Segment Section--------------------------------
        public void setLayerPointer()
        {
            // Each cursor must be reset with its set method before the matching get calls. Each
            // get returns the next item and advances, or returns an empty (0,0,0,0) rectangle once
            // past the end or when the list was empty.
            if (subLayer.Count > 0)
            {
                subLayerPointer = 0;
            }
            else subLayerPointer = -1;
        }
        public Rectangle getLayerSegment()
        {
            if (subLayerPointer >= 0 && subLayerPointer < subLayer.Count)
            {
                subLayerPointer++;
                return subLayer[subLayerPointer - 1].toRectangle();
            }
            else return new Rectangle(0, 0, 0, 0);
        }
        public void setTextPointer()
        {
            if (text.Count > 0)
            {
                textPointer = 0;
            }
            else textPointer=-1;
        }        
        public Rectangle getTextSegment()
        {
            if (textPointer >= 0 && textPointer < text.Count)
            {
                textPointer++;
                return text[textPointer - 1];
            }
            else return new Rectangle(0, 0, 0, 0);
        }
        /// <summary>
        /// Appends this node's text and then each child's, depth first, so a parent's boxes come
        /// before its descendants'.
        /// </summary>
        public void getAllText(List<Rectangle> ls)
        {
            ls.InsertRange(ls.Count, text);            
            foreach (segData q in subLayer)
            {
                q.getAllText(ls);
            }
        }
        public void getAllPic(List<Rectangle> ls)
        {
            ls.InsertRange(ls.Count, picture);
            foreach (segData q in subLayer)
            {
                q.getAllPic(ls);
            }
        }
        /// <summary>
        /// Unlike the other collectors, this adds only this region and its direct children, without
        /// recursing.
        /// </summary>
        public void getAllSubLayer(List<Rectangle> ls)
        {
            ls.Add(toRectangle());
            foreach (segData ss in subLayer)
            {
                ls.Add(ss.toRectangle());
            }
        }        
        //================================================================
        //----------------Defining Segment Section------------------------
        public void combineWith(segData a)
        {
            // Moves every queued item of a into this region through addObj, growing these bounds
            // and leaving a's stack empty; each item is cast to Rectangle.
            while (a.undefineObj.Count > 0) 
                addObj((Rectangle)a.undefineObj.Pop());            
        }
        
        public Rectangle getContent()
        {
            // Sorts two levels deep, then fits the bounds to the sorted contents before returning
            // them.
            define(2);
            fit();
            return toRectangle();
        }        
        public void define()
        {
            define(5);
        }
        /// <summary>
        /// Sorts this node's queue. For level above 1 it defines each child with level - 1 and
        /// reclassifies it. A child with no sub-regions and fewer than 5 text boxes becomes one
        /// text rectangle here. Otherwise a child whose groupText fails becomes a picture. i--
        /// keeps the index on the element that slid into the removed slot.
        /// </summary>
        public void define(int level)
        {
            defineMe();
            if (level > 1)
            {
                for (int i = 0; i < subLayer.Count; i++)
                {
                    subLayer[i].define(level - 1);
                    if (subLayer[i].subLayer.Count==0 && subLayer[i].text.Count < 5)
                    {
                        text.Add(subLayer[i].toRectangle());
                        subLayer.Remove(subLayer[i]);
                        i--;
                    }
                    else if (subLayer[i].groupText() == false)
                    {
                        // Reached only when groupText returned false; because the call sits in the
                        // test, children that stay also have their text merged into blocks.
                        picture.Add(subLayer[i].toRectangle());
                        subLayer.Remove(subLayer[i]);
                        i--;
                    }
                }
            }
            // Only a root region groups its own text here; other nodes are grouped when their
            // parent tests them.
            if(isRoot)groupText();
        }
        /// <summary>
        /// Runs define(5) from this node, then defineAllLayerBelow(3) on each child. That call
        /// descends to the nodes four levels below this one and starts defineAllLayer again there,
        /// so deeper trees are sorted in overlapping five-level slices.
        /// </summary>
        public void defineAllLayer()
        {
            define();
            for (int ii = 0; ii < subLayer.Count; ii++)
            {
                subLayer[ii].defineAllLayerBelow(3);
            }
        }
        private void defineAllLayerBelow(int level)
        {
            for (int ii = 0; ii < subLayer.Count; ii++)
            {
                if (level > 1) subLayer[ii].defineAllLayerBelow(level - 1);
                else subLayer[ii].defineAllLayer();
            }
        }
        /// <summary>
        /// Empties the queue. A popped box is dropped if it equals these bounds, or if it touches
        /// an edge while this is not a root. Otherwise it pairs with the first overlapping text box
        /// into a new segData, or joins the first overlapping child. In both cases the grown region
        /// goes back on the stack to be checked again. A box that overlaps nothing becomes text.
        /// </summary>
        public void defineMe()
        {                        
            while (undefineObj.Count > 0)
            {                                
                object a = undefineObj.Pop();
                bool done = false;
                // The runtime type is compared directly; items of any other type are popped and
                // discarded.
                if(a.GetType()==new Rectangle(0,0,0,0).GetType())
                {
                    Rectangle t = (Rectangle)a;
                    if (notItSelf(t)&&(notIsEdge(t)||isRoot))
                    {
                        for (int i = 0; i < text.Count && !done; i++)
                        {
                            if (isOverlap(t, text[i]))
                            {
                                undefineObj.Push(new segData(t, text[i]));
                                text.Remove(text[i]);
                                done = true;

                            }
                        }
                        for (int i = 0; i < subLayer.Count && !done; i++)
                        {
                            if (isOverlap(t, subLayer[i].toRectangle()))
                            {
                                subLayer[i].addObj(t);
                                undefineObj.Push(subLayer[i]);
                                subLayer.Remove(subLayer[i]);
                                done = true;
                            }
                        }
                        if (!done)
                        {
                            text.Add(t);
                        }
                    }
                }
                else if (a.GetType() == new segData().GetType())
                {
                    // A queued region absorbs the first overlapping text box, or merges in the
                    // queued boxes of the first overlapping child, and is then requeued. Once it
                    // overlaps nothing it is stored as a child. Repeating until the stack is empty
                    // clusters chains of overlapping boxes into one region.
                    segData s = (segData)a;
                    if (notItSelf(s.toRectangle()))
                    {
                        for (int i = 0; i < text.Count && !done; i++)
                        {
                            if (isOverlap(s.toRectangle(), text[i]))
                            {
                                s.addObj(text[i]);
                                undefineObj.Push(s);
                                text.Remove(text[i]);
                                done = true;
                            }
                        }
                        for (int i = 0; i < subLayer.Count && !done; i++)
                        {
                            if (isOverlap(s.toRectangle(), subLayer[i].toRectangle()))
                            {
                                s.combineWith(subLayer[i]);
                                undefineObj.Push(s);
                                subLayer.Remove(subLayer[i]);
                                done = true;
                            }
                        }
                        if (!done)
                        {
                            subLayer.Add(s);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Despite the parameters, this uses only the region's own bounds. The unsorted pieces, text,
        /// children and pictures keep only those not touching an edge.
        /// </summary>
        public void removeBorder(int x,int y,int w,int h)
        {
            // The queue is rebuilt rather than filtered in place; pushing while enumerating from
            // top to bottom leaves temp in reversed order. The lists are iterated over ToArray
            // copies because removing from a List inside its own foreach throws.
            Stack temp = new Stack();
            foreach(Rectangle re in undefineObj)
            {
                if (notIsEdge(re))
                {
                    temp.Push(re);
                }
            }
            undefineObj = temp;
            foreach (Rectangle re in text.ToArray())
            {
                if (!notIsEdge(re))
                {
                    text.Remove(re);
                }
            }
            foreach (segData re in subLayer.ToArray())
            {
                if (!notIsEdge(re.toRectangle()))
                {
                    subLayer.Remove(re);
                }
            }
            foreach (Rectangle re in picture.ToArray())
            {
                if (!notIsEdge(re))
                {
                    picture.Remove(re);
                }
            }
        }        
        /// <summary>
        /// Sets the bounds to the box around all stored items. The starting values are crossed,
        /// with the minimum at this box's last column and the maximum at its first, so items inside
        /// the box replace them. After define, defineMe has emptied the queue, so the first loop
        /// adds nothing then.
        /// </summary>
        public void fit()
        {
            int newX, newEX, newY, newEY;
            newX = x + w - 1;
            newEX = x;
            newY = y + h - 1;
            newEY = y;
            foreach (Rectangle re in undefineObj)
            {
                newX = System.Math.Min(re.X, newX);
                newEX = System.Math.Max(re.X + re.Width - 1, newEX);
                newY = System.Math.Min(re.Y, newY);
                newEY = System.Math.Max(re.Y + re.Height - 1, newEY);
            }
            foreach (Rectangle re in text)
            {
                newX = System.Math.Min(re.X, newX);
                newEX = System.Math.Max(re.X + re.Width - 1, newEX);
                newY = System.Math.Min(re.Y, newY);
                newEY = System.Math.Max(re.Y + re.Height - 1, newEY);
            }
            foreach (segData re in subLayer)
            {
                newX = System.Math.Min(re.x, newX);
                newEX = System.Math.Max(re.x + re.w - 1, newEX);
                newY = System.Math.Min(re.y, newY);
                newEY = System.Math.Max(re.y + re.h - 1, newEY);
            }
            foreach (Rectangle re in picture)
            {
                newX = System.Math.Min(re.X, newX);
                newEX = System.Math.Max(re.X + re.Width - 1, newEX);
                newY = System.Math.Min(re.Y, newY);
                newEY = System.Math.Max(re.Y + re.Height - 1, newEY);
            }
            x = newX;
            y = newY;
            w = 1 + newEX - newX;
            h = 1 + newEY - newY;

        }
        //===================================================================
        //---------------Information Section---------------------------------
        Rectangle toRectangle()
        {
            return new Rectangle(x, y, w, h);
        }
        int count()
        {
            int sum = 0;
            foreach (Rectangle re in undefineObj)
            {
                if (notIsEdge(re))
                {
                    sum++;
                }
            }
            foreach (segData re in subLayer)
            {
                if (notIsEdge(re.toRectangle()))
                {
                    sum++;
                }
            }
            foreach (Rectangle re in text)
            {
                if (notIsEdge(re))
                {
                    sum++;
                }
            }
            foreach (Rectangle re in picture)
            {
                if (notIsEdge(re))
                {
                    sum++;
                }
            }
            return sum;
        }

        /// <summary>
        /// False when a shares this region's left or top coordinate, or its exclusive right or
        /// bottom edge. Example: for bounds (0,0,100,50), the box (90,10,10,5) ends at 100 and
        /// counts as an edge box.
        /// </summary>
        bool notIsEdge(Rectangle a)
        {

            if (a.X == x || a.Y == y || a.X + a.Width == x + w || a.Y + a.Height == y + h)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// True unless a matches these bounds exactly.
        /// </summary>
        bool notItSelf(Rectangle a)
        {
            if (a.X != x || a.Y != y || a.Width != w || a.Height != h)
            {
                return true;
            }
            return false;
        }
        bool isEqual(Rectangle a, Rectangle b)
        {
            if (a.X == b.X && a.Y == b.Y && a.Width == b.Width && a.Height == b.Height)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns false at once if either box equals this region's bounds. Otherwise it is true
        /// when any corner of b lies inside a, or any corner of a lies inside b, edges inclusive.
        /// Example: (0,0,5,5) and (4,4,3,3) share the pixel (4,4) and overlap, while (0,0,5,5) and
        /// (5,0,3,3) do not.
        /// </summary>
        public bool isOverlap(Rectangle a, Rectangle b)
        {
            if (notItSelf(a) && notItSelf(b))
            {
                bool loX1 = b.X >= a.X && !(b.X > (a.X + a.Width - 1));
                bool loX2 = (b.X + b.Width - 1) >= a.X && !((b.X + b.Width - 1) > (a.X + a.Width - 1));
                bool loY1 = b.Y >= a.Y && !(b.Y > (a.Y + a.Height - 1));
                bool loY2 = (b.Y + b.Height - 1) >= a.Y && !((b.Y + b.Height - 1) > (a.Y + a.Height - 1));
                if (loX1 && loY1)
                {
                    return true;
                }
                if (loX1 && loY2)
                {
                    return true;
                }
                if (loX2 && loY1)
                {
                    return true;
                }
                if (loX2 && loY2)
                {
                    return true;
                }
                // Swapping roles catches the case where a lies wholly inside b, which the first
                // pass misses because no corner of b is inside a.
                Rectangle temp = b;
                b = a;
                a = temp;
                loX1 = b.X >= a.X && !(b.X > (a.X + a.Width - 1));
                loX2 = (b.X + b.Width - 1) >= a.X && !((b.X + b.Width - 1) > (a.X + a.Width - 1));
                loY1 = b.Y >= a.Y && !(b.Y > (a.Y + a.Height - 1));
                loY2 = (b.Y + b.Height - 1) >= a.Y && !((b.Y + b.Height - 1) > (a.Y + a.Height - 1));
                if (loX1 && loY1)
                {
                    return true;
                }
                if (loX1 && loY2)
                {
                    return true;
                }
                if (loX2 && loY1)
                {
                    return true;
                }
                if (loX2 && loY2)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
