-- The offset of a page's body (UIBasePage.BodyOffset, asked once by page id), a table of x, y that the C# reads as a
-- Vector2: the bodies sit where their prefabs put them, so no page is moved.
function GetUIPageBodyOffset(pageId)
    return { x = 0, y = 0 }
end
